/*
 * Rasterizer-state effect variables: the base hands out its typed pointer as the general Variable,
 * and the array wraps that pointer plus an index in a new element on each read.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class EffectRasterizerBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pRasterizer; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectRasterizerVariable* pRasterizer;
		#endregion
	}
	public class EffectRasterizerArray : EffectRasterizerBase
	{
		#region Properties
		public unsafe EffectRasterizer this[int index]
		{
			get
			{
				return new EffectRasterizer(pRasterizer, index);
			}
		}
		#endregion
	}

}
