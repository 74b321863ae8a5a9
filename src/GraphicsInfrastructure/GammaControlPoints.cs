/*
 * Snapshot of an output's gamma capabilities: the converted-value range and the control-point
 * positions, copied once when built.
 */
namespace DirectX.GraphicsInfrastructure
{
	public class GammaControlPoints
	{
		private float				min;
		private float				max;
		private float[]				points;

		internal unsafe				GammaControlPoints( Output output )
		{
			DXGI_GAMMA_CONTROL_CAPABILITIES caps;
			int hr = output.DXGIOutput->GetGammaControlCapabilities(&caps);
			NativeMethods.CheckResult(hr);
			min = caps.MinConvertedValue;
			max = caps.MaxConvertedValue;
			// Positions are capped at 1025; a report of 2000 points keeps the first 1025, and
			// Count gives the capped length.
			points = new float[System.Math.Min(caps.NumGammaControlPoints, 1025u)];
			for ( int i = 0; i < points.Length; i++ )
				points[i] = caps.ControlPointPositions[i];
		}

		public float				Min
		{
			get { return min; }
		}
		
		public float				Max
		{
			get { return max; }
		}

		public int					Count
		{
			get { return points.Length;	}
		}

		/// <summary>
		/// An index outside 0 to Count-1 throws from the array.
		/// </summary>
		public float				this[int index]
		{
			get { return points[index];	}
		}
	}
}
