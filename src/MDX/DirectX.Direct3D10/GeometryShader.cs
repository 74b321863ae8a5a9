using DirectX;

namespace DirectX.Direct3D10
{
	public partial class GeometryShader : Shader
	{
		internal unsafe GeometryShader(ID3D10GeometryShader* pGeometryShader) : base((ID3D10DeviceChild*)pGeometryShader)
		{
		}
		#region Constructors

		public unsafe GeometryShader(
			Device device,
			ShaderByteCode bytecode,
			StreamOutElement[] streamOut,
			int stride) : base(null)
		{
			bool releaseOnException = false;
			try
			{
				this.CreateInternal(device, bytecode, streamOut, stride);
				releaseOnException = true;
			}
			finally
			{
				if (!releaseOnException)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe GeometryShader(
			Device device,
			ShaderByteCode bytecode,
			StreamOutElement[] streamOut) : base(null)
		{
			bool releaseOnException = false;
			try
			{
				this.CreateInternal(device, bytecode, streamOut, 0);
				releaseOnException = true;
			}
			finally
			{
				if (!releaseOnException)
				{
					base.Dispose(true);
				}
			}
		}
		#endregion
		#region Internal Properties
		internal unsafe ID3D10GeometryShader* D3D10GeometryShader
		{
			get { return (ID3D10GeometryShader*)pUnknown; }
		}
		#endregion
		internal static unsafe GeometryShader FindGeometryShader(ID3D10GeometryShader* pDevice)
		{
			if (pDevice == null)
				return null;
			GeometryShader obj = (GeometryShader)FindWrapper((IUnknown*)pDevice);
			if (obj == null)
			{
				obj = new GeometryShader(pDevice);
				obj.RegisterShadow();
			}
			return obj;
		}
	}
}
