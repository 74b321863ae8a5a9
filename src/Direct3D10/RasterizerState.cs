/*
 * Wraps a native rasterizer state as a state object. FindRasterizerState reuses the wrapper
 * FindWrapper returns for the pointer, or else creates one and registers it so later lookups
 * return the same object.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	#region RasterizerState
	public class RasterizerState : StateObject
	{
		internal unsafe RasterizerState(ID3D10RasterizerState* pRasterizerState) : base((ID3D10DeviceChild*)pRasterizerState)
		{
		}
		internal unsafe ID3D10RasterizerState* D3D10RasterizerState
		{
			get
			{
				return (ID3D10RasterizerState*)pUnknown;
			}
		}
		internal static unsafe RasterizerState FindRasterizerState(ID3D10RasterizerState* pRasterizerState)
		{
			RasterizerState obj = (RasterizerState)FindWrapper((IUnknown*)pRasterizerState);
			if (obj == null)
			{
				obj = new RasterizerState(pRasterizerState);
				obj.RegisterShadow();
			}
			return obj;
		}
	}
	#endregion
}
