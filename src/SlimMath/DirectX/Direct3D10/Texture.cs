using System;
using System.Runtime.InteropServices;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
	/// <summary>
	/// Represents a texture.
	/// </summary>
	public abstract class Texture : Resource
	{
		/// <summary>
		/// Gets the number of mipmap levels.
		/// </summary>
		public abstract int MipLevels
		{
			get;
		}

		/// <summary>
		/// Gets the number of textures in the array.
		/// </summary>
		public abstract int ArraySize
		{
			get;
		}

		/// <summary>
		/// Gets the texture format.
		/// </summary>
		public abstract DirectX.GraphicsInfrastructure.Format Format
		{
			get;
		}

		public unsafe void Save(string filename, ImageFileFormat format)
		{
			System.IntPtr FilenameIntPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(filename);
			int hr = Module1.D3DX10SaveTextureToFileW(D3D10Resource, (D3DX10_IMAGE_FILE_FORMAT)format, (char*)FilenameIntPtr.ToPointer());
			System.Runtime.InteropServices.Marshal.FreeHGlobal(FilenameIntPtr);

			if (hr != 0)
				throw Module1.GenerateException(hr);
		}

		public unsafe void Filter(int sourceLevel, MipFilter filter)
		{
			Module1.D3DX10FilterTexture(D3D10Resource, (uint)sourceLevel, (uint)filter);
		}

		protected unsafe Texture() : base(null)
		{
		}

		internal unsafe Texture(ID3D10Resource* pResource) : base(pResource)
		{
		}
	}

	// --[Texture 1D]--

	/// <summary>
	/// Represents a 1D texture.
	/// </summary>
	public partial class Texture1D : Texture
	{
		internal unsafe Texture1D(ID3D10Texture1D* pTexture1D) : base((ID3D10Resource *)pTexture1D)
		{
		}

		public unsafe Texture1D(Device device, ThreadPump pump, string filename)
		{
			bool success = false;
			try
			{
				CreateInternalFromFile(device, filename, 0, pump);
				success = true;
			}
			finally
			{
				if (!success)
					Dispose(true);
			}
		}

		public override int Rank
		{
			get { return 1; }
		}

		protected unsafe ID3D10Texture1D *D3D10Texture1D
		{
			get { return (ID3D10Texture1D *)pUnknown; }
		}

		protected static unsafe Texture1D FindTexture1D(ID3D10Texture1D *pDevice)
		{
			Texture1D newObject = (Texture1D)FindWrapper((IUnknown *)pDevice);
			if (newObject == null)
			{
				newObject = new Texture1D(pDevice);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
