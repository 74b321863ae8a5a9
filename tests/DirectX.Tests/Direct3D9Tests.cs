/*
 * Checks the Direct3D 9 wrapper against a factory with a single adapter. It covers the display
 * modes listed per format, the adapter's capabilities, and a new device's default texture-stage
 * and sampler states. CreateDevice fixes every presentation setting, so the tests differ only in
 * creation flags. The last test shows the flags must name a vertex-processing mode.
 */
using System;
using System.Collections.Generic;
using DirectX.Direct3D9;
using Xunit;

namespace DirectX.Tests
{
	// Direct3D 9 through the stand-in (stubs/d3d9.c): one adapter, its mode tables and caps,
	// a device holding D3D9's documented default texture-stage and sampler states.
	public class Direct3D9Tests
	{
		/// <summary>
		/// Builds a 640x480 X8R8G8B8 hardware device with one back buffer, no multisampling and
		/// discard swapping; only the creation flags come from the caller.
		/// </summary>
		static Device CreateDevice(Adapter adapter, CreateFlags flags)
		{
			return new Device(adapter, DeviceType.Hardware, IntPtr.Zero, flags, 640, 480, Format.X8R8G8B8, 1,
				MultiSample.None, 0, SwapEffect.Discard, true, false, Format.Unknown, PresentFlags.None, 0,
				PresentInterval.Default);
		}

		[Fact]
		public void AdapterEnumeratesTheModeTableOfAFormat()
		{
			using (Factory factory = new Factory())
			{
				Assert.Equal(1, factory.Adapters.Count);
				// Index 1 is past the single adapter, so it throws.
				Assert.Throws<IndexOutOfRangeException>(() => factory.Adapters[1]);
				Adapter adapter = factory.Adapters[0];

				List<string> modes = new List<string>();
				// Every mode reports 60 Hz and the format asked for, and the modes come in
				// ascending size.
				foreach (DisplayMode mode in adapter.AdapterModes[Format.X8R8G8B8])
				{
					Assert.Equal(60, mode.RefreshRate);
					Assert.Equal(Format.X8R8G8B8, mode.Format);
					modes.Add(mode.Width + "x" + mode.Height);
				}
				Assert.Equal(new[] { "640x480", "800x600", "1024x768", "1280x720", "1280x1024", "1920x1080" }, modes);
				// R5G6B5 lists at least six modes, while A8R8G8B8 lists none and yields an empty
				// collection rather than throwing.
				Assert.Equal(Format.R5G6B5, adapter.AdapterModes[Format.R5G6B5][5].Format);
				Assert.Empty(adapter.AdapterModes[Format.A8R8G8B8]);

				Assert.NotNull(adapter.Capabilities[DeviceType.Hardware]);
			}
		}

		[Fact]
		public void DeviceReadsTheDefaultTextureStageAndSamplerStates()
		{
			using (Factory factory = new Factory())
			using (Device device = CreateDevice(factory.Adapters[0], CreateFlags.HardwareVertexProcessing))
			{
				TextureStages stages = device.PixelProcessing.TextureStages;
				Assert.Equal(TextureOperation.Modulate, stages[0].ColorOperation);
				Assert.Equal(TextureOperation.Disable, stages[1].ColorOperation);
				Assert.Equal(TextureArgument.Texture, stages[1].ColorArgument1);
				// Stage 3's texture coordinate index defaults to its own stage number.
				Assert.Equal((TextureCoordinateFlags)3, stages[3].TextureCoordinateIndex);

				Sampler sampler = device.PixelProcessing.Samplers[0];
				Assert.Equal(TextureAddress.Wrap, sampler.TextureAddressU);
				Assert.Equal(TextureFilter.Point, sampler.MagnificationFilter);
				Assert.Equal(TextureFilter.None, sampler.MipMapFilter);
				Assert.Equal(1, device.VertexProcessing.Samplers[3].MaxAnisotropy);   // sampler 260

				// The cursor flag round-trips through the device.
				device.Cursor.ImmediateUpdate = true;
				Assert.True(device.Cursor.ImmediateUpdate);
				// The last stream source, index 15, exists on a new device.
				Assert.NotNull(device.Input.StreamSources[15]);
			}
		}

		[Fact]
		public void DeviceWithoutAVertexProcessingFlagIsRefused()
		{
			using (Factory factory = new Factory())
			{
				Adapter adapter = factory.Adapters[0];
				// MultiThreaded alone names no vertex processing, so creation fails with the
				// Direct3D10 InvalidCallException type.
				Assert.Throws<DirectX.Direct3D10.InvalidCallException>(() => CreateDevice(adapter, CreateFlags.MultiThreaded));
			}
		}
	}
}
