/*
 * Loads textures and shader-resource views from BMP and DDS files written byte by byte during the
 * test, then checks pixel data, mip chains, filtering and normal-map generation. Bmp and Dds build
 * the input files. SavedData reads a texture back by saving it as DDS and dropping the header, so
 * every pixel check passes through Save. Every temporary path goes through TempFile, which records
 * it so Dispose deletes it. xUnit builds a new instance per test, so the device and the file list
 * are per test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DirectX.Direct3D10;
using DirectX.GraphicsInfrastructure;
using Xunit;
using Device = DirectX.Direct3D10.Device;
using Format = DirectX.GraphicsInfrastructure.Format;

namespace DirectX.Tests
{
	// Textures and shader-resource views from image files, Save, Filter, ComputeNormalMap.
	public class TextureTests : IDisposable
	{
		// A 4x2 image, RGBA, top row first.
		static readonly byte[] Pixels = {
			255, 0, 0, 255,  0, 255, 0, 255,  0, 0, 255, 255,  255, 255, 255, 255,
			10, 20, 30, 255,  40, 50, 60, 255,  70, 80, 90, 255,  0, 0, 0, 255 };

		readonly Factory factory = new Factory();
		readonly Device device;
		/// <summary>
		/// Paths handed out by TempFile, deleted in Dispose.
		/// </summary>
		readonly List<string> files = new List<string>();

		public TextureTests()
		{
			device = new Device(factory.Adapters[0]);
		}

		public void Dispose()
		{
			device.UnsetAllDeviceObjects();
			device.Dispose();
			factory.Dispose();
			foreach (string file in files)
				File.Delete(file);
		}

		/// <summary>
		/// Records the path before writing, so a path never written (contents null) is listed too;
		/// File.Delete ignores a file that does not exist.
		/// </summary>
		string TempFile(string extension, byte[] contents = null)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
			files.Add(path);
			if (contents != null)
				File.WriteAllBytes(path, contents);
			return path;
		}

		// A 24-bit BI_RGB bitmap (rows bottom-up, BGR; width*3 a multiple of 4) of RGBA pixels.
		static byte[] Bmp(int width, int height, byte[] rgba)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			// 14-byte file header: "BM", total size, a zero reserved field, and pixel data
			// starting at 54 (14 + 40).
			w.Write((byte)'B'); w.Write((byte)'M'); w.Write(54 + width * height * 3); w.Write(0); w.Write(54);
			// 40-byte info header: width, then a positive height for bottom-up rows, one plane and
			// 24 bits per pixel.
			w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24);
			w.Write(0); w.Write(width * height * 3); w.Write(2835); w.Write(2835); w.Write(0); w.Write(0);
			// Writes the last image row first and each pixel as blue, green, red, dropping alpha;
			// a 4x2 image gives 54 + 24 = 78 bytes.
			for (int y = height - 1; y >= 0; y--)
				for (int x = 0; x < width; x++)
				{
					int i = (y * width + x) * 4;
					w.Write(rgba[i + 2]); w.Write(rgba[i + 1]); w.Write(rgba[i]);
				}
			return stream.ToArray();
		}

		// A DDS file, R8G8B8A8_UNORM, whose DX10 header (format, dimension, misc, array size)
		// gives dimension 2, 3 or 4 (1D, 2D, 3D).
		static byte[] Dds(int dimension, int width, int height, int depth, int arraySize, int mips, byte[] data)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			// 37 ints are 148 bytes: the 4-byte magic, the 124-byte header and a 20-byte DX10
			// header.
			int[] header = new int[37];
			header[0] = 0x20534444; header[1] = 124;     // "DDS ", header size
			header[2] = 0x1007 | (mips > 1 ? 0x20000 : 0) | (dimension == 4 ? 0x800000 : 0);
			header[3] = height; header[4] = width; header[5] = width * 4; header[6] = depth; header[7] = mips;
			header[19] = 32; header[20] = 4; header[21] = 0x30315844;      // DDPF_FOURCC, "DX10"
			header[27] = 0x1000 | (mips > 1 ? 0x400008 : 0); header[28] = dimension == 4 ? 0x200000 : 0;
			// Entries 32 to 36 form the DX10 header: format, dimension, misc flags, array size and
			// a zero.
			header[32] = (int)Format.R8G8B8A8UnsignedNormalized; header[33] = dimension; header[35] = arraySize;
			foreach (int value in header)
				w.Write(value);
			// Pixel data follows the header directly, so the caller must size it to match.
			w.Write(data);
			return stream.ToArray();
		}

		// The bytes of a texture's subresources as Save writes them to a DDS file.
		byte[] SavedData(Texture texture)
		{
			string path = TempFile(".dds");
			texture.Save(path, ImageFileFormat.Dds);
			// Skips the 148 header bytes Save writes, the same layout Dds builds.
			return File.ReadAllBytes(path).AsSpan(148).ToArray();
		}

		[Fact]
		public void ImageFileLoadsIntoTexture2DWithAFullMipChain()
		{
			using (Texture2D texture = new Texture2D(device, null, TempFile(".bmp", Bmp(4, 2, Pixels))))
			{
				Assert.Equal(4, texture.Width);
				Assert.Equal(2, texture.Height);
				Assert.Equal(Format.R8G8B8A8UnsignedNormalized, texture.Format);
				// A 4x2 image gives levels 4x2, 2x1 and 1x1, three in all.
				Assert.Equal(3, texture.MipLevels);
				// The first 32 bytes are level 0. They equal Pixels, top row first in RGBA, with
				// alpha 255 restored.
				Assert.Equal(Pixels, SavedData(texture).AsSpan(0, 32).ToArray());
			}
		}

		[Fact]
		public void SavedFilesLoadBackWithTheSamePixels()
		{
			using (Texture2D texture = new Texture2D(device, null, TempFile(".bmp", Bmp(4, 2, Pixels))))
			{
				byte[] expected = SavedData(texture);
				// Saves each format (the extension becomes e.g. ".Dds"), reloads it, and compares
				// every subresource against the original.
				foreach (ImageFileFormat format in new[] { ImageFileFormat.Dds, ImageFileFormat.Png })
				{
					string path = TempFile("." + format);
					texture.Save(path, format);
					using (Texture2D loaded = new Texture2D(device, null, path))
						Assert.Equal(expected, SavedData(loaded));
				}
			}
		}

		[Fact]
		public void DdsFilesLoadIntoTheClassOfTheirDimension()
		{
			// Dimension 4 with 2x2x2 texels and one mip level needs 2*2*2*4 = 32 bytes.
			using (Texture3D volume = new Texture3D(device, null, TempFile(".dds", Dds(4, 2, 2, 2, 1, 1, new byte[32]))))
			{
				Assert.Equal(2, volume.Depth);
				Assert.Equal(2, volume.Width);
			}
			// Dimension 2 with width 4, height 1 and two array slices needs 4*4*2 = 32 bytes.
			using (Texture1D line = new Texture1D(device, null, TempFile(".dds", Dds(2, 4, 1, 0, 2, 1, new byte[32]))))
			{
				Assert.Equal(4, line.Width);
				Assert.Equal(2, line.ArraySize);
			}
		}

		[Fact]
		public void AFileOfAnotherDimensionIsRefused()
		{
			string volume = TempFile(".dds", Dds(4, 2, 2, 2, 1, 1, new byte[32]));
			string image = TempFile(".bmp", Bmp(4, 2, Pixels));
			// The loading class must match the file's dimension, and a BMP counts as 2D.
			Assert.Throws<ArgumentException>(() => new Texture2D(device, null, volume));
			Assert.Throws<ArgumentException>(() => new Texture3D(device, null, image));
			Assert.Throws<ArgumentException>(() => new Texture1D(device, null, image));
		}

		[Fact]
		public void FilterFillsTheMipChainWithTheMean()
		{
			// 16 bytes for the 2x2 level 0, plus 4 zero bytes for the 1x1 level 1.
			byte[] data = new byte[20];
			// Rows start at bytes 0 and 8, and each row holds (200, 0, 40) then (0, 100, 20).
			for (int i = 0; i < 16; i += 8)
			{
				new byte[] { 200, 0, 40, 255 }.CopyTo(data, i);
				new byte[] { 0, 100, 20, 255 }.CopyTo(data, i + 4);
			}
			using (Texture2D texture = new Texture2D(device, null, TempFile(".dds", Dds(3, 2, 2, 1, 1, 2, data))))
			{
				Assert.Equal(2, texture.MipLevels);
				// A box filter from level 0 writes the mean of the four texels to level 1:
				// (200+200)/4 = 100, (100+100)/4 = 50, (40+20+40+20)/4 = 30, with alpha 255.
				texture.Filter(0, MipFilter.Box);
				Assert.Equal(new byte[] { 100, 50, 30, 255 }, SavedData(texture).AsSpan(16, 4).ToArray());
				// Only levels 0 and 1 exist, so level 2 is refused.
				Assert.Throws<ArgumentException>(() => texture.Filter(2, MipFilter.Box));
			}
		}

		[Fact]
		public void NormalMapPointsUpOnFlatGroundAndTiltsAgainstASlope()
		{
			// flat is 90 everywhere. In ramp, red steps 0, 85, 170, 255 across each row, and both
			// rows match.
			byte[] flat = new byte[32], ramp = new byte[32];
			for (int i = 0; i < 8; i++)
			{
				new byte[] { 90, 90, 90, 255 }.CopyTo(flat, i * 4);
				new byte[] { (byte)(i % 4 * 85), 0, 0, 255 }.CopyTo(ramp, i * 4);
			}
			using (Texture2D normals = new Texture2D(device, null, TempFile(".bmp", Bmp(4, 2, flat))))
			{
				using (Texture2D heights = new Texture2D(device, null, TempFile(".bmp", Bmp(4, 2, flat))))
					normals.ComputeNormalMap(heights, NormalMapFlags.None, ChannelFlags.Red, 1f);
				byte[] texels = SavedData(normals);
				for (int i = 0; i < 32; i += 4)
					Assert.Equal(new byte[] { 128, 128, 255 }, texels.AsSpan(i, 3).ToArray());

				// Heights rise to the right (+x): the normals lean to -x, red below the middle.
				using (Texture2D heights = new Texture2D(device, null, TempFile(".bmp", Bmp(4, 2, ramp))))
					normals.ComputeNormalMap(heights, NormalMapFlags.Mirror, ChannelFlags.Red, 1f);
				texels = SavedData(normals);
				for (int i = 0; i < 32; i += 4)
				{
					Assert.InRange(texels[i], 0, 127);
					// Green stays exactly 128 because the heights do not change along y.
					Assert.Equal(128, texels[i + 1]);
					Assert.InRange(texels[i + 2], 129, 254);
				}
			}
		}

		[Fact]
		public void ShaderResourceViewFromFileBindsToAStage()
		{
			using (ShaderResourceView view = new ShaderResourceView(device, TempFile(".bmp", Bmp(4, 2, Pixels))))
			{
				device.PixelShader.Resources[0] = view;
				// The resource slot returns the same view instance that was set.
				Assert.Same(view, device.PixelShader.Resources[0]);
			}
		}

		[Fact]
		public void AMissingFileThrowsErrorFileNotFound()
		{
			// No contents are passed, so the file is never created.
			string missing = TempFile(".bmp");
			Assert.Throws<ErrorFileNotFoundException>(() => new Texture2D(device, null, missing));
			Assert.Throws<ErrorFileNotFoundException>(() => new ShaderResourceView(device, missing));
		}
	}
}
