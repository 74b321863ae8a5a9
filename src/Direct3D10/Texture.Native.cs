/*
 * Exposes the native description of 1D, 2D and 3D textures as managed properties and forwards file
 * loading and mapping to shared base-class helpers. Each class reads its description afresh
 * through a cast of pUnknown on every property access. GetLength gives a row in bytes for
 * dimension 0 and level-0 sizes for the higher dimensions each class supports. Map passes the
 * texture's level-0 extents and mip count to MapSubresource.
 */
using System;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
	public partial class Texture1D
	{
		internal void CreateInternalFromFile(Device device, string filename, int pLoadInfo, ThreadPump pump)
		{
			// Adds only the dimension tag, so the shared loader knows which texture kind to
			// create.
			CreateInternalFromFile(device, filename, pLoadInfo, pump, ResourceDimension.Texture1D);
		}

		/// <summary>
		/// pUnknown is cast to the 1D texture interface, and each property call reads the
		/// description again.
		/// </summary>
		private unsafe D3D10_TEXTURE1D_DESC Desc
		{
			get
			{
				D3D10_TEXTURE1D_DESC desc;
				((ID3D10Texture1D*)pUnknown)->GetDesc(&desc);
				return desc;
			}
		}

		public int Width
		{
			get { return (int)Desc.Width; }
		}

		public override int MipLevels
		{
			get { return (int)Desc.MipLevels; }
		}

		public override int ArraySize
		{
			get { return (int)Desc.ArraySize; }
		}

		public override DirectX.GraphicsInfrastructure.Format Format
		{
			get { return (DirectX.GraphicsInfrastructure.Format)Desc.Format; }
		}

		public override Usage Usage
		{
			get { return (Usage)Desc.Usage; }
		}

		public override BindFlags BindFlags
		{
			get { return (BindFlags)Desc.BindFlags; }
		}

		public override CPUAccessFlags CPUAccessFlags
		{
			get { return (CPUAccessFlags)Desc.CPUAccessFlags; }
		}

		public override ResourceMiscFlags MiscellaneousFlags
		{
			get { return (ResourceMiscFlags)Desc.MiscFlags; }
		}

		/// <summary>
		/// Dimension 0 is a row in bytes; the others count rows and slices of level 0.
		/// </summary>
		public override int GetLength(int diemension)
		{
			switch (diemension)
			{
			// Row bytes are width times element size; for example width 256 with a 4-byte format
			// gives 1024.
			case 0: return Width * GetElementSize(Format);
			}
			// Only dimension 0 exists for a 1D texture; any other index throws.
			throw new ArgumentOutOfRangeException("diemension");
		}

		public override void Map(MappedResource mapped, int subresource, ResourceMapMode mode)
		{
			// A 1D texture has one row, so 1 is passed as the height.
			MapSubresource(mapped, subresource, mode, Width, 1, MipLevels);
		}
	}

	public partial class Texture2D
	{
		internal void CreateInternalFromFile(Device device, string filename, int pLoadInfo, ThreadPump pump)
		{
			// Adds only the dimension tag for the shared loader.
			CreateInternalFromFile(device, filename, pLoadInfo, pump, ResourceDimension.Texture2D);
		}

		/// <summary>
		/// pUnknown is cast to the 2D texture interface and the description is read on each access.
		/// </summary>
		private unsafe D3D10_TEXTURE2D_DESC Desc
		{
			get
			{
				D3D10_TEXTURE2D_DESC desc;
				((ID3D10Texture2D*)pUnknown)->GetDesc(&desc);
				return desc;
			}
		}

		public int Width
		{
			get { return (int)Desc.Width; }
		}

		public int Height
		{
			get { return (int)Desc.Height; }
		}

		public override int MipLevels
		{
			get { return (int)Desc.MipLevels; }
		}

		public override int ArraySize
		{
			get { return (int)Desc.ArraySize; }
		}

		public override DirectX.GraphicsInfrastructure.Format Format
		{
			get { return (DirectX.GraphicsInfrastructure.Format)Desc.Format; }
		}

		public override Usage Usage
		{
			get { return (Usage)Desc.Usage; }
		}

		public override BindFlags BindFlags
		{
			get { return (BindFlags)Desc.BindFlags; }
		}

		public override CPUAccessFlags CPUAccessFlags
		{
			get { return (CPUAccessFlags)Desc.CPUAccessFlags; }
		}

		public override ResourceMiscFlags MiscellaneousFlags
		{
			get { return (ResourceMiscFlags)Desc.MiscFlags; }
		}

		public unsafe MultiSample Samples
		{
			// The description is copied into a local so the address of its SampleDesc can be taken
			// for the MultiSample constructor.
			get { D3D10_TEXTURE2D_DESC desc = Desc; return new MultiSample(&desc.SampleDesc); }
		}

		/// <summary>
		/// Dimension 0 is a row in bytes; the others count rows and slices of level 0.
		/// </summary>
		public override int GetLength(int diemension)
		{
			switch (diemension)
			{
			// Width 640 in a 4-byte format gives 2560 bytes per row.
			case 0: return Width * GetElementSize(Format);
			// Dimension 1 is the level-0 row count; 2 or higher throws below.
			case 1: return Height;
			}
			throw new ArgumentOutOfRangeException("diemension");
		}

		public override void Map(MappedResource mapped, int subresource, ResourceMapMode mode)
		{
			// Passes the level-0 width and height with the mip count to the shared mapping helper.
			MapSubresource(mapped, subresource, mode, Width, Height, MipLevels);
		}
	}

	public partial class Texture3D
	{
		internal void CreateInternalFromFile(Device device, string filename, int pLoadInfo, ThreadPump pump)
		{
			// Adds only the dimension tag for the shared loader.
			CreateInternalFromFile(device, filename, pLoadInfo, pump, ResourceDimension.Texture3D);
		}

		/// <summary>
		/// pUnknown is cast to the 3D texture interface; a 3D texture has depth and no array size.
		/// </summary>
		private unsafe D3D10_TEXTURE3D_DESC Desc
		{
			get
			{
				D3D10_TEXTURE3D_DESC desc;
				((ID3D10Texture3D*)pUnknown)->GetDesc(&desc);
				return desc;
			}
		}

		public int Width
		{
			get { return (int)Desc.Width; }
		}

		public int Height
		{
			get { return (int)Desc.Height; }
		}

		public int Depth
		{
			get { return (int)Desc.Depth; }
		}

		public override int MipLevels
		{
			get { return (int)Desc.MipLevels; }
		}

		public override DirectX.GraphicsInfrastructure.Format Format
		{
			get { return (DirectX.GraphicsInfrastructure.Format)Desc.Format; }
		}

		public override Usage Usage
		{
			get { return (Usage)Desc.Usage; }
		}

		public override BindFlags BindFlags
		{
			get { return (BindFlags)Desc.BindFlags; }
		}

		public override CPUAccessFlags CPUAccessFlags
		{
			get { return (CPUAccessFlags)Desc.CPUAccessFlags; }
		}

		public override ResourceMiscFlags MiscellaneousFlags
		{
			get { return (ResourceMiscFlags)Desc.MiscFlags; }
		}

		/// <summary>
		/// Dimension 0 is a row in bytes; the others count rows and slices of level 0.
		/// </summary>
		public override int GetLength(int diemension)
		{
			switch (diemension)
			{
			// Dimension 0 is bytes per row, 1 the row count and 2 the slice count, all at level 0.
			case 0: return Width * GetElementSize(Format);
			case 1: return Height;
			case 2: return Depth;
			}
			// Dimensions 3 and higher throw.
			throw new ArgumentOutOfRangeException("diemension");
		}

		public override void Map(MappedResource mapped, int subresource, ResourceMapMode mode)
		{
			// Passes the level-0 width and height with the mip count to the shared mapping helper.
			MapSubresource(mapped, subresource, mode, Width, Height, MipLevels);
		}
	}
}
