namespace DirectX.Direct3D10 {
	/// <summary>Provides information about a source image for resource creation.</summary>
	public class ImageInfo {
		/// <summary>
		/// These fields stay zero until Convert or a setter assigns them, and the setters do no
		/// validation.
		/// </summary>
		private int width;
		private int height;
		private int depth;
		private int arraySize;
		private int mipLevels;
		private ResourceMiscFlags miscFlags;
		private DirectX.GraphicsInfrastructure.Format format;
		private ResourceDimension dimension;
		private ImageFileFormat fileFormat;

		/// <summary>Gets or sets width for resource.</summary>
		public int Width {
			get {
				return this.width;
			}
			set {
				this.width = value;
			}
		}

		/// <summary>Gets or sets height for resource.</summary>
		public int Height {
			get {
				return this.height;
			}
			set {
				this.height = value;
			}
		}

		/// <summary>Gets or sets depth for resource.</summary>
		public int Depth {
			get {
				return this.depth;
			}
			set {
				this.depth = value;
			}
		}

		/// <summary>Gets or sets array size for resource.</summary>
		public int ArraySize {
			get {
				return this.arraySize;
			}
			set {
				this.arraySize = value;
			}
		}

		/// <summary>Gets or sets mip levels for resource.</summary>
		public int MipLevels {
			get {
				return this.mipLevels;
			}
			set {
				this.mipLevels = value;
			}
		}

		/// <summary>Gets or sets miscellaneous flags for resource.</summary>
		public ResourceMiscFlags MiscFlags {
			get {
				return this.miscFlags;
			}
			set {
				this.miscFlags = value;
			}
		}

		/// <summary>Gets or sets format for resource.</summary>
		public DirectX.GraphicsInfrastructure.Format Format {
			get {
				return this.format;
			}
			set {
				this.format = value;
			}
		}

		/// <summary>Gets or sets dimension for resource.</summary>
		public ResourceDimension Dimension {
			get {
				return this.dimension;
			}
			set {
				this.dimension = value;
			}
		}

		/// <summary>Gets or sets image file format.</summary>
		public ImageFileFormat FileFormat {
			get {
				return this.fileFormat;
			}
			set {
				this.fileFormat = value;
			}
		}

		/// <summary>Convert unmanaged structure to managed members.</summary>
		/// <param name="rInfo">Unmanaged pointer to structure.</param>
		protected unsafe void Convert( D3DX10_IMAGE_INFO* rInfo ) {
			// Nine consecutive 4-byte fields are read in the native structure's order, so field n
			// sits at offset n*4. For example, mipLevels is at 16 and fileFormat at 32.
			width		= *(int*)		rInfo;
			height		= *(int*)		((uint)rInfo+4*1);
			depth		= *(int*)		((uint)rInfo+4*2);
			arraySize	= *(int*)		((uint)rInfo+4*3);
			mipLevels	= *(int*)		((uint)rInfo+4*4);
			// The enum casts keep the raw native values, so the managed enums must use the same
			// numbers as their native counterparts.
			miscFlags	= (ResourceMiscFlags)	(*(int*)	((uint)rInfo+4*5));
			format		= (DirectX.GraphicsInfrastructure.Format)	(*(int*)		((uint)rInfo+4*6));
			dimension	= (ResourceDimension)	(*(int*)	((uint)rInfo+4*7));
			fileFormat	= (ImageFileFormat)	(*(int*)		((uint)rInfo+4*8));
		}
	}
}
