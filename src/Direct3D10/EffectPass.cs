/*
 * Wraps a native effect pass pointer passed in by internal code, hands it back to internal
 * callers, and builds a new annotation dictionary over this pass each time Annotations is read.
 */
namespace DirectX.Direct3D10
{
	public class EffectPass
	{
		#region Properties
		public EffectAnnotationDictionary Annotations
		{
			get
			{
				return new EffectPassAnnotationDictionary(this);
			}
		}
		#endregion

		#region Constructors
		internal unsafe EffectPass(ID3D10EffectPass* pPass)
		{
			this.pPass = pPass;
		}
		#endregion
		
		#region Members
		protected unsafe ID3D10EffectPass* pPass;
		#endregion
		
		#region Internal Operations
		internal unsafe ID3D10EffectPass* D3D10EffectPass
		{
			get
			{
				return pPass;
			}
		}
		#endregion
	}

}
