/*
 * Wraps a native pixel shader. FindPixelShader returns null for a null pointer and reuses any
 * wrapper FindWrapper returns; otherwise it creates and registers a new wrapper for later lookups.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class PixelShader : Shader
	{
		internal unsafe PixelShader(ID3D10PixelShader* pPixelShader) : base((ID3D10DeviceChild*)pPixelShader)
		{
		}
		#region Internal Properties
		internal unsafe ID3D10PixelShader* D3D10PixelShader
		{
			get { return (ID3D10PixelShader*)pUnknown; }
		}
		#endregion
		internal static unsafe PixelShader FindPixelShader(ID3D10PixelShader* pPixelShader)
		{
			if (pPixelShader == null)
				return null;
			PixelShader obj = (PixelShader)FindWrapper((IUnknown*)pPixelShader);
			if (obj == null)
			{
				obj = new PixelShader(pPixelShader);
				obj.RegisterShadow();
			}
			return obj;
		}
	}
}
