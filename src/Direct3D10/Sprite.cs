namespace DirectX.Direct3D10 {
	/// <summary>Provides a description of a sprite.</summary>
	public struct SpriteDescription {
		private Float4x4 world;
		private Float2 textureCoordinate;
		private Float2 textureSize;
		private RGBAFloatColor colorModulate;
		/// <summary>
		/// Copies of this struct share the same view object, and this struct adds no native
		/// reference to it.
		/// </summary>
		private ShaderResourceView texture;
		private int textureIndex;

		/// <summary>Creates an instance of <see cref="DirectX.Direct3D10.SpriteDescription" />.</summary>
		/// <param name="world">Transformation applied to the sprite.</param>
		/// <param name="textureCoordinate">Texture lower left coordinate in texture space.</param>
		/// <param name="textureSize">Texture size in texture space.</param>
		/// <param name="colorModulate">Color that is blended with each texel.</param>
		/// <param name="texture">Shader resource view for a 2D texture.</param>
		public SpriteDescription( Float4x4 world, Float2 textureCoordinate, Float2 textureSize, RGBAFloatColor colorModulate, ShaderResourceView texture ) {
			this.world				= world;
			this.textureCoordinate	= textureCoordinate;
			this.textureSize		= textureSize;
			this.colorModulate		= colorModulate;
			this.texture			= texture;
			// Without an explicit index, the sprite uses the first element of a texture array.
			this.textureIndex		= 0;
		}

		/// <summary>Creates an instance of <see cref="DirectX.Direct3D10.SpriteDescription" />.</summary>
		/// <param name="world">Transformation applied to the sprite.</param>
		/// <param name="textureCoordinate">Texture lower left coordinate in texture space.</param>
		/// <param name="textureSize">Texture size in texture space.</param>
		/// <param name="colorModulate">Color that is blended with each texel.</param>
		/// <param name="texture">Shader resource view for a 2D texture.</param>
		/// <param name="textureIndex">Texture index into the texture array.</param>
		public SpriteDescription( Float4x4 world, Float2 textureCoordinate, Float2 textureSize, RGBAFloatColor colorModulate, ShaderResourceView texture, int textureIndex ) {
			this.world				= world;
			this.textureCoordinate	= textureCoordinate;
			this.textureSize		= textureSize;
			this.colorModulate		= colorModulate;
			this.texture			= texture;
			this.textureIndex		= textureIndex;
		}

		/// <summary>Gets or sets the transformation applied to the sprite.</summary>
		/// <value>The transformation applied to the sprite.</value>
		public Float4x4 World {
			get {
				return this.world;
			}
			set {
				this.world = value;
			}
		}

		/// <summary>Gets or sets the texture lower left coordinate in texture space.</summary>
		/// <value>The texture lower left coordinate in texture space.</value>
		public Float2 TextureCoordinate {
			get {
				return this.textureCoordinate;
			}
			set {
				this.textureCoordinate = value;
			}
		}

		/// <summary>Gets or sets texture size in texture space.</summary>
		/// <value>Texture size in texture space.</value>
		public Float2 TextureSize {
			get {
				return this.textureSize;
			}
			set {
				this.textureSize = value;
			}
		}

		/// <summary>Gets or sets the color that is blended with each texel.</summary>
		/// <value>The color that is blended with each texel.</value>
		public RGBAFloatColor ColorModulate {
			get {
				return this.colorModulate;
			}
			set {
				this.colorModulate = value;
			}
		}

		/// <summary>Gets or sets the shader resource view for a 2D texture.</summary>
		/// <value>The shader resource view for a 2D texture.</value>
		public ShaderResourceView Texture {
			get {
				return this.texture;
			}
			set {
				this.texture = value;
			}
		}

		/// <summary>Gets or sets the texture index in the texture array.</summary>
		/// <value>Texture index into the texture array.</value>
		public int TextureIndex {
			get {
				return this.textureIndex;
			}
			set {
				this.textureIndex = value;
			}
		}
	}

	/// <summary>Encapsulates members to manage a sprite object.</summary>
	public partial class Sprite : System.IDisposable {
		/// <summary>
		/// This object owns one reference to the native sprite, which Dispose gives up.
		/// </summary>
		protected unsafe ID3DX10Sprite* pSprite;

		/// <summary>
		/// The raw pointer is handed out without a new reference, so callers must not release it.
		/// It is null after Dispose.
		/// </summary>
		internal unsafe ID3DX10Sprite* D3D10Sprite {
			get {
				return pSprite;
			}
		}

		/// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="DirectX.Direct3D10.Sprite" /> object is reclaimed by the garbage collector.</summary>
		protected virtual unsafe void Dispose( bool disposing ) {
			// Cleared after Release so repeated Dispose calls release only once.
			if( pSprite != null ) {
				((IUnknown*)pSprite)->Release();
				pSprite = null;
			}
		}
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
