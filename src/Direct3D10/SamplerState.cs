/*
 * Wraps a native sampler state. FindSamplerState reuses the wrapper FindWrapper returns, or else
 * creates one and registers it for later lookups.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class SamplerState : StateObject
	{
		internal unsafe SamplerState(ID3D10SamplerState* pSamplerState) : base((ID3D10DeviceChild*)pSamplerState)
		{
		}
		internal unsafe ID3D10SamplerState* D3D10SamplerState
		{
			get
			{
				return (ID3D10SamplerState*)pUnknown;
			}
		}
		internal static unsafe SamplerState FindSamplerState(ID3D10SamplerState* pSamplerState)
		{
			SamplerState obj = (SamplerState)FindWrapper((IUnknown*)pSamplerState);
			if (obj == null)
			{
				obj = new SamplerState(pSamplerState);
				obj.RegisterShadow();
			}
			return obj;
		}
	}

}
