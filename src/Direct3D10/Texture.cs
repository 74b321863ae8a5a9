/*
 * Holds the abstract texture wrapper and the 1D texture. Texture adds file saving, mip filtering,
 * loading from a file with a check on the loaded resource's dimension, and mapping of one
 * subresource. When mapping, the row and depth pitches come from the native map result where it
 * supplies them. Otherwise they are computed from the level-0 size, the mip level and the bytes
 * per element of the format.
 */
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
			// The filename goes to the native call as an unmanaged UTF-16 copy. The copy is freed
			// right after the call and before the result is checked, so it is not leaked when an
			// exception is thrown.
			System.IntPtr FilenameIntPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(filename);
			int hr = NativeMethods.D3DX10SaveTextureToFileW(D3D10Resource, (D3DX10_IMAGE_FILE_FORMAT)format, (char*)FilenameIntPtr.ToPointer());
			System.Runtime.InteropServices.Marshal.FreeHGlobal(FilenameIntPtr);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
		}

		public unsafe void Filter(int sourceLevel, MipFilter filter)
		{
			NativeMethods.CheckResult(NativeMethods.D3DX10FilterTexture(D3D10Resource, (uint)sourceLevel, (uint)filter));
		}

		protected unsafe Texture() : base(null)
		{
		}

		// Bytes per element of an uncompressed format (0: block-compressed or unknown).
		internal static int GetElementSize(DirectX.GraphicsInfrastructure.Format format)
		{
			int f = (int)format;
			// Ranges of format values map to bytes per element: a value of 2 gives 16, 10 gives 8,
			// 30 gives 4, and 70 matches no range and gives 0.
			if (f >= 1 && f <= 4) return 16;
			if (f >= 5 && f <= 8) return 12;
			if (f >= 9 && f <= 22) return 8;
			if ((f >= 23 && f <= 47) || (f >= 67 && f <= 69) || f == 87 || f == 88) return 4;
			if ((f >= 48 && f <= 59) || f == 85 || f == 86) return 2;
			if (f >= 60 && f <= 65) return 1;
			return 0;
		}

		// Loads the texture file into pUnknown, which must be a resource of the given dimension.
		internal unsafe void CreateInternalFromFile(Device device, string filename, int pLoadInfo, ThreadPump pump, ResourceDimension dimension)
		{
			ID3D10Resource* pResource = null;
			IntPtr name = Marshal.StringToHGlobalUni(filename);
			int hr;
			try
			{
				// pLoadInfo is reinterpreted as a pointer, so 0 passes no load info.
				hr = NativeMethods.D3DX10CreateTextureFromFileW(device.D3D10Device, (char*)name.ToPointer(), (D3DX10_IMAGE_LOAD_INFO*)(nint)pLoadInfo, GetPump(pump), &pResource, null);
			}
			finally
			{
				// The name copy is freed in the finally block, so it is released even when the
				// native call throws, and before the result is checked.
				Marshal.FreeHGlobal(name);
			}
			NativeMethods.CheckResult(hr);
			int type;
			pResource->GetType(&type);
			// A loaded resource of another dimension is released before the throw, and pUnknown
			// stays unset. Only a resource of the matching dimension is stored and registered.
			if (type != (int)dimension)
			{
				((IUnknown*)pResource)->Release();
				throw new ArgumentException("The file does not hold a " + dimension + ".", "filename");
			}
			pUnknown = (IUnknown*)pResource;
			RegisterShadow();
		}

		// Maps a subresource whose desc gives the size of its level 0.
		internal unsafe void MapSubresource(MappedResource mapped, int subresource, ResourceMapMode mode, int width, int height, int mipLevels)
		{
			D3D10_MAP map;
			uint flags;
			ConvertMode(mode, &map, &flags);
			// Subresource indices run through every mip level of one array slice before moving to
			// the next slice, so the mip level is the remainder. With 4 levels, subresource 6 is
			// slice 1, level 2.
			int mip = subresource % mipLevels;
			if (this is Texture3D)
			{
				D3D10_MAPPED_TEXTURE3D data;
				// For a 3D texture the native call supplies both pitches.
				NativeMethods.CheckResult(((ID3D10Texture3D*)pUnknown)->Map((uint)subresource, map, flags, &data));
				mapped.Init(new IntPtr(data.pData), (int)data.RowPitch, (int)data.DepthPitch);
			}
			else if (this is Texture2D)
			{
				D3D10_MAPPED_TEXTURE2D data;
				NativeMethods.CheckResult(((ID3D10Texture2D*)pUnknown)->Map((uint)subresource, map, flags, &data));
				// A 2D map gives only the row pitch, so the depth pitch is one whole level: its
				// row count times the row pitch. A height of 64 at level 2 gives 16 rows, and Max
				// keeps levels beyond the last halving at 1 row.
				mapped.Init(new IntPtr(data.pData), (int)data.RowPitch, (int)data.RowPitch * Math.Max(1, height >> mip));
			}
			else
			{
				void* pData = null;
				NativeMethods.CheckResult(((ID3D10Texture1D*)pUnknown)->Map((uint)subresource, map, flags, &pData));
				// A 1D map returns only a pointer, so the row pitch is computed and also used as
				// the depth pitch. A width of 256 at level 2 is 64 elements, which for a 4-byte
				// format is 256 bytes.
				int rowPitch = Math.Max(1, width >> mip) * GetElementSize(Format);
				mapped.Init(new IntPtr(pData), rowPitch, rowPitch);
			}
		}

		// Unmap is slot 11, Unmap(Subresource), on every texture interface.
		public override unsafe void Unmap(MappedResource mapped)
		{
			((ID3D10Texture1D*)pUnknown)->Unmap((uint)mapped.SubResource);
			// Reset clears the MappedResource's resource and memory, so a later Dispose of it
			// finds no resource and does not unmap again.
			mapped.Reset();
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
				// If loading throws, the partly built texture is disposed before the exception
				// propagates.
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

		protected static unsafe Texture1D FindTexture1D(ID3D10Texture1D *pTexture1D)
		{
			// Reuses the wrapper found for the pointer, or else creates and registers one.
			Texture1D newObject = (Texture1D)FindWrapper((IUnknown *)pTexture1D);
			if (newObject == null)
			{
				newObject = new Texture1D(pTexture1D);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
