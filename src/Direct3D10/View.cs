namespace DirectX.Direct3D10
{
	/// <summary>
	/// Represents a view, which can allow a <see cref="Resource"/> to be bound to the pipeline.
	/// </summary>
	public class View : DeviceChild
	{
		internal unsafe View() : base(null)
		{
		}

		internal unsafe View(ID3D10View *pView) : base((ID3D10DeviceChild *)pView)
		{
		}

		protected unsafe ID3D10View *D3D10View
		{
			// Valid because the constructor stores the view pointer as the base interface.
			get { return (ID3D10View *)pUnknown; }
		}
	}
}
