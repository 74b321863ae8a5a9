/*
 * Checks the DXGI wrappers against a factory with one adapter and one output. It covers the
 * display modes an output lists per format, interface checks, frame statistics and the gamma ramp.
 * Each collection's indexer and enumerator hand out the same wrapper objects, and indexing past
 * the end throws. The gamma test sets a curve through the wrapper, then reads it back through the
 * native output's vtable to see what reached the output.
 */
using System;
using DirectX.GraphicsInfrastructure;
using Xunit;

namespace DirectX.Tests
{
	// The DXGI factory, adapters, outputs, display modes and gamma.
	public class GraphicsInfrastructureTests
	{
		[Fact]
		public void FactoryEnumeratesAdaptersOutputsAndModes()
		{
			using (Factory factory = new Factory())
			{
				Assert.Equal(1, factory.Adapters.Count);
				Adapter adapter = factory.Adapters[0];
				// Enumeration yields the same instance the indexer returned.
				foreach (Adapter a in factory.Adapters)
					Assert.Same(adapter, a);
				Assert.Throws<IndexOutOfRangeException>(() => factory.Adapters[1]);

				Assert.Equal(1, adapter.Outputs.Count);
				Output output = adapter.Outputs[0];
				foreach (Output o in adapter.Outputs)
					Assert.Same(output, o);

				// Six modes, ordered from 640x480 at index 0 up to width 1920 at index 5.
				OutputModeCollection modes = output.Modes[Format.R8G8B8A8UnsignedNormalized];
				Assert.Equal(6, modes.Count);
				Assert.Equal(640, modes[0].Width);
				Assert.Equal(480, modes[0].Height);
				// The refresh rate is a Rational; 60 over 1 converts to 60.
				Assert.Equal(60f, modes[0].RefreshRate.ToSingle());
				Assert.Equal(Format.R8G8B8A8UnsignedNormalized, modes[0].Format);
				int n = 0;
				foreach (ModeDescription mode in modes)
					Assert.Same(modes[n++], mode);
				Assert.Equal(1920, modes[5].Width);
				Assert.Throws<IndexOutOfRangeException>(() => modes[6]);
				// A format with no modes gives an empty collection rather than throwing.
				Assert.Equal(0, output.Modes[Format.R32G32B32A32Float].Count);
			}
		}

		[Fact]
		public void CheckInterfaceAnswersForDirect3D10DevicesOnly()
		{
			using (Factory factory = new Factory())
			{
				Adapter adapter = factory.Adapters[0];
				Version version = adapter.CheckInterface(typeof(DirectX.Direct3D10.Device));
				Assert.Equal(10, version.Major);
				Assert.Equal(new Version(0, 0, 0, 0), adapter.CheckInterface(typeof(DirectX.Direct3D10.Texture2D)));
				Assert.Throws<ArgumentException>(() => adapter.CheckInterface(typeof(string)));
			}
		}

		[Fact]
		public void PixelStructsAndRotationsCarryTheirNativeValues()
		{
			// The attribute on a pixel struct names the Format it corresponds to.
			Assert.Equal(Format.R32G32B32SignedInteger, (Format)FormatAttribute.GetUnmanagedFormatForType(typeof(R32G32B32SignedInteger)));
			Assert.Equal(200, new A8UnsignedNormalized(200).A);
			Assert.Equal(3, (int)ModeRotation.Rotate180);
		}

		[Fact]
		public void FrameStatisticsComeFromTheOutput()
		{
			using (Factory factory = new Factory())
			{
				FrameStatistic statistic = factory.Adapters[0].Outputs[0].FrameStatistic;
				int first = statistic.PresentCount;
				// PresentCount is read anew on each access, so the second read is already larger
				// than the first.
				Assert.True(statistic.PresentCount > first);
				Assert.True(statistic.SyncQPCTime > 0);
			}
		}

		[Fact]
		public unsafe void GammaControlReadsCapabilitiesAndSendsTheCurve()
		{
			using (Factory factory = new Factory())
			{
				Output output = factory.Adapters[0].Outputs[0];
				GammaControl gamma = output.GammaControl;
				Assert.True(gamma.SupportScaleAndOffset);
				GammaControlPoints points = gamma.ControlPoints;
				// There are 1025 control points spanning 0 to 1, so point 512 is 512/1024 = 0.5.
				Assert.Equal(1025, points.Count);
				Assert.Equal(0f, points.Min);
				Assert.Equal(1f, points.Max);
				Assert.Equal(0.5f, points[512]);

				// Across the 1025 points, red runs from 0 to 0.5, green from 0 to 1, and blue from
				// 1 down to 0.
				RGBFloatColor[] curve = new RGBFloatColor[1025];
				for (int i = 0; i < curve.Length; i++)
					curve[i] = new RGBFloatColor(i / 2048f, i / 1024f, 1 - i / 1024f);
				gamma.Set(curve);

				// IDXGIOutput::GetGammaControl (slot 15) reads back what the output keeps.
				DXGI_GAMMA_CONTROL control;
				IDXGIOutput* pOutput = output.DXGIOutput;
				// A return of 0 means the native call succeeded.
				Assert.Equal(0, ((delegate* unmanaged<void*, DXGI_GAMMA_CONTROL*, int>)pOutput->lpVtbl[15])(pOutput, &control));
				// Set leaves the scale at 1.
				Assert.Equal(1f, control.Scale.Red);
				// GammaCurve holds three floats per point, red then green then blue. Point 512's
				// red is at 3*512 and equals 512/2048 = 0.25; its green follows at 0.5. The last
				// point's blue is 1 - 1024/1024 = 0.
				Assert.Equal(512 / 2048f, control.GammaCurve[3 * 512]);
				Assert.Equal(512 / 1024f, control.GammaCurve[3 * 512 + 1]);
				Assert.Equal(0f, control.GammaCurve[3 * 1024 + 2]);
			}
		}
	}
}
