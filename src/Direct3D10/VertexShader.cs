/*
 * Wraps a native vertex shader. FindVertexShader returns null for a null pointer and reuses any
 * wrapper FindWrapper already knows; otherwise it creates and registers a new one for later
 * lookups.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class VertexShader : Shader
	{
		internal unsafe VertexShader(ID3D10VertexShader* pVertexShader) : base((ID3D10DeviceChild*)pVertexShader)
		{
		}
		internal unsafe ID3D10VertexShader* D3D10VertexShader
		{
			get
			{
				return (ID3D10VertexShader*)pUnknown;
			}
		}
		internal static unsafe VertexShader FindVertexShader(ID3D10VertexShader* pVertexShader)
		{
			if (pVertexShader == null)
				return null;
			VertexShader obj = (VertexShader)FindWrapper((IUnknown*)pVertexShader);
			if (obj == null)
			{
				obj = new VertexShader(pVertexShader);
				obj.RegisterShadow();
			}
			return obj;
		}
	}

}
