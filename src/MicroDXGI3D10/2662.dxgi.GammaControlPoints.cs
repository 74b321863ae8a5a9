namespace DirectX.GraphicsInfrastructure
{
	public class GammaControlPoints
	{
		private float				min;
		private float				max;
		private float[]				points;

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

		public float				this[int index]
		{
			get { return points[index];	}
		}
	}
}
