// A short tour of the library as a caller uses it: DXGI adapters and modes, a Direct3D 10
// device, a buffer written and read through MappedArray<T>, a compiled shader, a texture
// loaded from an image and saved, and a few vector transforms.
using System;
using System.IO;
using DirectX;
using DirectX.Direct3D10;
using DirectX.Direct3D10.Generic;
using DirectX.Generic;
using DirectX.GraphicsInfrastructure;
using Device = DirectX.Direct3D10.Device;
using Format = DirectX.GraphicsInfrastructure.Format;
using Usage = DirectX.Direct3D10.Usage;

class Program
{
	static void Main()
	{
		// The factory is disposed only after the device built from its first adapter, because the
		// device's using block is nested inside the factory's.
		using (Factory factory = new Factory())
		{
			foreach (Adapter adapter in factory.Adapters)
			{
				Console.WriteLine("Adapter: Direct3D 10 interface version {0}", adapter.CheckInterface(typeof(Device)));
				foreach (Output output in adapter.Outputs)
				{
					OutputModeCollection modes = output.Modes[Format.R8G8B8A8UnsignedNormalized];
					Console.WriteLine("  Output with {0} modes in R8G8B8A8:", modes.Count);
					// At most the first three modes are printed; the Count test keeps an output
					// with fewer modes, or none, from being indexed past its end.
					for (int i = 0; i < modes.Count && i < 3; i++)
						Console.WriteLine("    {0}x{1} at {2} Hz", modes[i].Width, modes[i].Height, modes[i].RefreshRate.ToSingle());
				}
			}

			using (Device device = new Device(factory.Adapters[0]))
			{
				Console.WriteLine("Device: driver level {0}, vertex shader profile {1}", device.DriverLevel, device.VertexShader.Profile);

				// A staging buffer of four ints with CPU read and write access and no bind flags,
				// so the two mappings below can write it and then read it.
				using (Buffer<int> buffer = new Buffer<int>(device, 4, Usage.Staging, BindFlags.None, CPUAccessFlags.Read | CPUAccessFlags.Write, ResourceMiscFlags.None))
				{
					// The write mapping is disposed before the read mapping is made; the loop
					// stores i * i in each element GetLength(0) reports, so four elements hold 0,
					// 1, 4 and 9 when read back.
					using (MappedArray<int> array = new MappedArray<int>(buffer, 0, ResourceMapMode.Write))
						for (int i = 0; i < array.GetLength(0); i++)
							array[i] = i * i;
					using (MappedArray<int> array = new MappedArray<int>(buffer, 0, ResourceMapMode.Read))
						Console.WriteLine("Buffer<int> read back: {0}, {1}, {2}, {3}", array[0], array[1], array[2], array[3]);
				}

				using (ShaderByteCode code = new ShaderByteCode(
					"float4 VS(float4 p : POSITION) : SV_POSITION { return p; }", "example.fx", "VS", "vs_4_0", ShaderFlags.None))
				{
					// Splitting on '\n' alone leaves any '\r' at the end of a line; only the first
					// six lines are printed.
					string[] lines = code.Disassemble().Split('\n');
					Console.WriteLine("Disassembly:");
					for (int i = 0; i < lines.Length && i < 6; i++)
						Console.WriteLine("  " + lines[i]);
				}

				string image = Path.Combine(Path.GetTempPath(), "directx-example.bmp");
				string saved = Path.ChangeExtension(image, ".dds");
				WriteBitmap(image, 4, 2);
				using (Texture2D texture = new Texture2D(device, null, image))
				{
					Console.WriteLine("Texture2D: {0}x{1} {2}, {3} mip levels", texture.Width, texture.Height, texture.Format, texture.MipLevels);
					texture.Save(saved, ImageFileFormat.Dds);
					Console.WriteLine("Saved {0} ({1} bytes)", saved, new FileInfo(saved).Length);
				}
				// Both files are deleted only after the texture's using block has ended and the
				// saved file's length has been read.
				File.Delete(image);
				File.Delete(saved);
			}
		}

		Float4x4 translation = new Float4x4();
		// A new Float4x4 starts with all sixteen elements zero, so setting the diagonal gives the
		// identity; M41 = 10 is the x translation in the D3DX row-vector layout, which a
		// coordinate transform applies and a normal transform leaves out.
		translation.M11 = translation.M22 = translation.M33 = translation.M44 = 1;
		translation.M41 = 10;
		Float3[] points = { new Float3(1, 2, 3), new Float3(-1, 0, 0) };
		foreach (Float3 p in Float3.TransformCoordinate(points, translation))
			Console.WriteLine("Transformed point: ({0}, {1}, {2})", p.X, p.Y, p.Z);
		foreach (Float3 n in Float3.TransformNormal(points, translation))
			Console.WriteLine("Transformed normal: ({0}, {1}, {2})", n.X, n.Y, n.Z);
	}

	// A 32-bit bottom-up BMP with a colour gradient.
	static void WriteBitmap(string path, int width, int height)
	{
		using (BinaryWriter w = new BinaryWriter(File.Create(path)))
		{
			int pixels = width * height * 4;
			// File header: the signature, the file size of 54 header bytes plus pixel data (86 for
			// 4 by 2), a reserved zero, and the pixel data offset 54, which is the 14-byte file
			// header plus the 40-byte info header. BinaryWriter writes little-endian, as BMP
			// needs.
			w.Write((byte)'B'); w.Write((byte)'M'); w.Write(54 + pixels); w.Write(0); w.Write(54);
			// A positive height makes the rows bottom-up, so the first row written is the bottom
			// row of the image.
			w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)32);
			w.Write(0); w.Write(pixels); w.Write(2835); w.Write(2835); w.Write(0); w.Write(0);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					// Bytes go in blue, green, red, alpha order, and four bytes per pixel keep
					// every row a multiple of four bytes, so no row padding is needed. The casts
					// wrap past 255: x = 5 gives 300, stored as 44, and y = 3 gives 360, stored as
					// 104.
					w.Write((byte)(x * 60)); w.Write((byte)(y * 120)); w.Write((byte)200); w.Write((byte)255);
				}
		}
	}
}
