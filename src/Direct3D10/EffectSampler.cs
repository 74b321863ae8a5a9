/*
 * Sampler effect variables: the base casts its typed pointer to the general Variable, and the
 * array builds a new element wrapper from that pointer and an index per read.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class EffectSamplerBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pSampler; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectSamplerVariable* pSampler;
		#endregion
	}
	public class EffectSamplerArray : EffectSamplerBase
	{
		#region Properties
		public unsafe EffectSampler this[int index]
		{
			get
			{
				return new EffectSampler(pSampler, index);
			}
		}
		#endregion
	}

}
