/*
 * Internal render-target-view effect variables: the base exposes its typed pointer as the general
 * Variable, and the array builds a new element from that pointer and an index on each read.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	internal class EffectRenderTargetViewBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pRenderTargetView; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectRenderTargetViewVariable* pRenderTargetView;
		#endregion
	}
	internal class EffectRenderTargetViewArray : EffectRenderTargetViewBase
	{
		#region Properties
		public unsafe EffectRenderTargetView this[int index]
		{
			get
			{
				return new EffectRenderTargetView(pRenderTargetView, index);
			}
		}
		#endregion
	}
}
