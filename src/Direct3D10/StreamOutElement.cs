/*
 * Plain value describing one stream-output entry: a semantic name and index, a component selection
 * and an output slot. GeometryShader.CreateInternal reads each property to build the native
 * declaration, turning Component into a start and a count.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	#region StreamOutElement
	public struct StreamOutElement
	{
		private string semanticName;
		private int semanticIndex;
		private StreamOutComponent component;
		private int outputSlot;
		public string SemanticName
		{
			get
			{
				return semanticName;
			}
			set
			{
				this.semanticName = value;
			}
		}
		public int SemanticIndex
		{
			get
			{
				return semanticIndex;
			}
			set
			{
				this.semanticIndex = value;
			}
		}
		public StreamOutComponent Component
		{
			get
			{
				return component;
			}
			set
			{
				this.component = value;
			}
		}
		public int OutputSlot
		{
			get
			{
				return outputSlot;
			}
			set
			{
				this.outputSlot = value;
			}
		}
	}
	#endregion
}
