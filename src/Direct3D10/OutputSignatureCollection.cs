using DirectX;

namespace DirectX.Direct3D10
{
	/// <summary>
	/// Type returned by EffectShader.Outputs.
	/// </summary>
	public class OutputSignatureCollection
	{
	}
}
