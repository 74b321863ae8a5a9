/*
 * Root of the effect-variable wrappers, plus several concrete kinds. Each class here fills the one
 * abstract Variable property by handing out its own native pointer as the general variable
 * pointer. The blend, depth-stencil and depth-stencil-view arrays reuse their base's pointer and
 * build a new element wrapper on each index read.
 */
namespace DirectX.Direct3D10
{
	public abstract class EffectVariable
	{
		#region Internal
		/// <summary>
		/// Subclasses cast their typed native pointer to this general type, so shared code can
		/// reach any variable through one property.
		/// </summary>
		internal abstract unsafe ID3D10EffectVariable* Variable { get; }
		#endregion
	}
	
	internal class EffectBaseVariable : EffectValueVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			// The field already has the general type, so no cast is needed.
			get { return pVariable; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectVariable* pVariable;
		#endregion
	}

	public class EffectConstantBuffer : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pBuffer; }
		}
		#endregion

		#region Members
		/// <summary>
		/// Private rather than protected, so subclasses can reach this pointer only through
		/// Variable.
		/// </summary>
		private unsafe ID3D10EffectConstantBuffer* pBuffer;
		#endregion
	}
	public class EffectBlendBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pBlend; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectBlendVariable* pBlend;
		#endregion
	}
	public class EffectBlendArray : EffectBlendBase
	{
		#region Properties
		public unsafe EffectBlend this[int index]
		{
			get
			{
				// Each read makes a new element wrapper from the shared pointer and the index; no
				// bounds check is done here.
				return new EffectBlend(pBlend, index);
			}
		}
		#endregion
	}
	public class EffectDepthStencilBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pDepthStencil; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectDepthStencilVariable* pDepthStencil;
		#endregion
	}
	public class EffectDepthStencilArray : EffectDepthStencilBase
	{
		#region Properties
		public unsafe EffectDepthStencil this[int index]
		{
			get
			{
				return new EffectDepthStencil(pDepthStencil, index);
			}
		}
		#endregion
	}
	internal class EffectDepthStencilViewBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pDepthStencilView; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectDepthStencilViewVariable* pDepthStencilView;
		#endregion
	}
	internal class EffectDepthStencilViewArray : EffectDepthStencilViewBase
	{
		#region Properties
		public unsafe EffectDepthStencilView this[int index]
		{
			get
			{
				return new EffectDepthStencilView(pDepthStencilView, index);
			}
		}
		#endregion
	}
}
