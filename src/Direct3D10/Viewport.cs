namespace DirectX.Direct3D10 {
	/// <summary>Defines the dimensions of the <see cref="DirectX.Direct3D10.Viewport" /> to use.</summary>
	public class Viewport {
		/// <summary>Offset from the upper left of the parent surface.</summary>
		protected int topLeftX;
		/// <summary>Offset from the upper left of the parent surface.</summary>
		protected int topLeftY;
		/// <summary>Horizontal dimension.</summary>
		protected int width;
		/// <summary>Vertical dimension.</summary>
		protected int height;
		/// <summary>Minimum depth.</summary>
		protected float minDepth;
		/// <summary>Maximum depth.</summary>
		protected float maxDepth;

		/// <summary>Creates a <see cref="DirectX.Direct3D10.Viewport" /> type.</summary>
		/// <param name="rViewport">Unmanaged pointer to a viewport.</param>
		unsafe public Viewport( D3D10_VIEWPORT* rViewport ) {
			// Offsets follow D3D10_VIEWPORT: four 4-byte integers, then MinDepth and MaxDepth as
			// floats at 16 and 20, 24 bytes in all. Fill writes the same offsets, so both must
			// change together.
			this.topLeftX	= *(int*)	rViewport;
			this.topLeftY	= *(int*)	((byte*)rViewport+4);
			this.width		= *(int*)	((byte*)rViewport+8);
			this.height		= *(int*)	((byte*)rViewport+12);
			this.minDepth	= *(float*)	((byte*)rViewport+16);
			this.maxDepth	= *(float*)	((byte*)rViewport+20);
		}

		/// <summary>Creates a <see cref="DirectX.Direct3D10.Viewport" /> type.</summary>
		/// <param name="topLeftX">Offset from the upper left of the parent surface.</param>
		/// <param name="topLeftY">Offset from the upper left of the parent surface.</param>
		/// <param name="width">Horizontal dimension.</param>
		/// <param name="height">Vertical dimension.</param>
		/// <param name="minDepth">Minimum depth.</param>
		/// <param name="maxDepth">Maximum depth.</param>
		public Viewport( int topLeftX, int topLeftY, int width, int height, float minDepth, float maxDepth ) {
			// Values are stored as given. Nothing checks that width or height is positive or that
			// minDepth is at most maxDepth.
			this.topLeftX	= topLeftX;
			this.topLeftY	= topLeftY;
			this.width		= width;
			this.height		= height;
			this.minDepth	= minDepth;
			this.maxDepth	= maxDepth;
		}

		/// <summary>Creates a <see cref="DirectX.Direct3D10.Viewport" /> type.</summary>
		public Viewport() {
			// Defaults to a 1x1 viewport at the origin over the full 0..1 depth range.
			this.topLeftX	= 0;
			this.topLeftY	= 0;
			this.width		= 1;
			this.height		= 1;
			this.minDepth	= 0.0f;
			this.maxDepth	= 1.0f;
		}

		/// <summary>Gets or sets the top left X coordinate of viewport.</summary>
		/// <value>The top left X coordinate of viewport.</value>
		public int TopLeftX {
			get {
				return this.topLeftX;
			}
			set {
				this.topLeftX = value;
			}
		}

		/// <summary>Gets or sets the top left Y coordinate of viewport.</summary>
		/// <value>The top left Y coordinate of viewport.</value>
		public int TopLeftY {
			get {
				return this.topLeftY;
			}
			set {
				this.topLeftY = value;
			}
		}

		/// <summary>Gets or sets the width coordinate of <see cref="DirectX.Direct3D10.Viewport" />.</summary>
		/// <value>The width coordinate of <see cref="DirectX.Direct3D10.Viewport" />.</value>
		public int Width {
			get {
				return this.width;
			}
			set {
				this.width = value;
			}
		}

		/// <summary>Gets or sets the height coordinate of <see cref="DirectX.Direct3D10.Viewport" />.</summary>
		/// <value>The height coordinate of <see cref="DirectX.Direct3D10.Viewport" />.</value>
		public int Height {
			get {
				return this.height;
			}
			set {
				this.height = value;
			}
		}

		/// <summary>Gets or sets the minimum viewport depth.</summary>
		/// <value>The minimum viewport depth.</value>
		public float MinDepth {
			get {
				return this.minDepth;
			}
			set {
				this.minDepth = value;
			}
		}

		/// <summary>Gets or sets the maximum viewport depth.</summary>
		/// <value>The maximum viewport depth.</value>
		public float MaxDepth {
			get {
				return this.maxDepth;
			}
			set {
				this.maxDepth = value;
			}
		}

		/// <summary>Fills an unmanaged <c>D3D10_VIEWPORT</c> structure with the information of this <see cref="DirectX.Direct3D10.Viewport" />.</summary>
		/// <param name="rViewport">Unmanaged pointer to an unmanaged <c>D3D10_VIEWPORT</c>.</param>
		unsafe internal void Fill( D3D10_VIEWPORT* rViewport ) {
			*(int*)rViewport	= this.topLeftX;
			*(int*)((byte*)rViewport+4)	= this.topLeftY;
			*(int*)((byte*)rViewport+8)	= this.width;
			*(int*)((byte*)rViewport+12)	= this.height;
			*(float*)((byte*)rViewport+16)	= this.minDepth;
			*(float*)((byte*)rViewport+20)	= this.maxDepth;
		}
	}
}
