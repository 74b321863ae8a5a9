/*
 * Reads an output's gamma capabilities once when built and sends gamma curves to that output.
 * Control-point data is fetched on first request and then cached.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> Gamma control object</summary>
	public class GammaControl
	{
		private Output				output;
		private GammaControlPoints	controlPoints;
		private bool				supportScaleAndOffset;

		public GammaControlPoints	ControlPoints
		{
			get 
			{ 
				// Built on first access only; later reads return the same instance, which holds
				// the capabilities read at that time.
				if ( controlPoints == null)
				{
					controlPoints = new GammaControlPoints(output);
				}
				return controlPoints;
			}
		}

		public bool					SupportScaleAndOffset
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return supportScaleAndOffset; }
		}

		internal unsafe				GammaControl( Output output )
		{
			this.output = output;
			DXGI_GAMMA_CONTROL_CAPABILITIES caps;
			int hr = output.DXGIOutput->GetGammaControlCapabilities(&caps);
			NativeMethods.CheckResult(hr);
			supportScaleAndOffset = caps.ScaleAndOffsetSupported != 0;
		}

		/// <summary> Sends the gamma curve to the output (no scale, no offset).</summary>
		public unsafe void			Set( RGBFloatColor[] curve)
		{
			// Scale is set to 1 and the offset is left at zero, so only the curve changes the
			// output.
			DXGI_GAMMA_CONTROL control = new DXGI_GAMMA_CONTROL();
			control.Scale.Red = control.Scale.Green = control.Scale.Blue = 1.0f;
			// At most 1025 entries are copied. With a 256-entry curve, slots 0 to 255 are filled
			// and the remaining table entries stay zero from the new struct.
			int count = System.Math.Min(curve.Length, 1025);
			for ( int i = 0; i < count; i++ )
				curve[i].Fill((DXGI_RGB*)(control.GammaCurve + 3 * i));
			int hr = output.DXGIOutput->SetGammaControl(&control);
			NativeMethods.CheckResult(hr);
		}
	}
}
