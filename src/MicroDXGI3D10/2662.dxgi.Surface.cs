namespace DirectX.GraphicsInfrastructure
{
	/// <summary> Surface</summary>
	public class Surface : DeviceSubObject, ISurface
	{				
		// unmanaged------------------------------------------------------------
		internal unsafe Surface ( IDXGISurface * pDXGISurface) : base( (IDXGIDeviceSubObject *) pDXGISurface)
		{}
		internal unsafe IDXGISurface *				DXGISurface
		{
			get { return (IDXGISurface *) this.pUnknown; }
		}
	}

	internal class Resource
	{
		
	}
}
