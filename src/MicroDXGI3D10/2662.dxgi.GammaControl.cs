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

		public void					Set( RGBFloatColor[] curve)
		{

		}
	}
}
