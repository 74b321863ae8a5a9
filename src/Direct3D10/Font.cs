namespace DirectX.Direct3D10 {
	/// <summary>Provides access to the rendering glyph data of a font of type <see cref="DirectX.Direct3D10.Font" />.</summary>
	public class GlyphData {
		/// <summary>
		/// The glyph is the index given by the collection, and nothing here range-checks it.
		/// </summary>
		protected Font font;
		protected int glyph;

		/// <summary>Creates a <see cref="DirectX.Direct3D10.GlyphData" />.</summary>
		/// <param name="font">Managed pointer to the font.</param>
		internal GlyphData( Font font, int glyph ) {
			this.font	= font;
			this.glyph	= glyph;
		}
	}

	public class GlyphDataCollection {
		protected Font font;

		/// <summary>
		/// Each access builds a new GlyphData holding just the font and the index, with no native
		/// call.
		/// </summary>
		private GlyphData this[int index] {
			get {
				return new GlyphData(font, index);
			}
		}

		/// <summary>Creates a collection of <see cref="DirectX.Direct3D10.GlyphData" />.</summary>
		/// <param name="font">Managed pointer to the font.</param>
		internal GlyphDataCollection( Font font ) {
			this.font = font;
		}
	}

	/// <summary>Provides access to a <see cref="DirectX.Direct3D10.Font" /> object used to draw text for a Direct3D device.</summary>
	public partial class Font : System.IDisposable {
		protected unsafe ID3DX10Font* pFont;

		/// <summary>
		/// Each access returns a new collection over this font.
		/// </summary>
		public GlyphDataCollection GlyphData {
			get {
				return new GlyphDataCollection(this);
			}
		}

		internal unsafe ID3DX10Font* D3D10Font {
			get {
				// The raw pointer is returned without adding a reference. It is valid only until
				// Dispose clears it.
				return pFont;
			}
		}

		/// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="DirectX.Direct3D10.Font" /> object is reclaimed by the garbage collector.</summary>
		protected virtual unsafe void Dispose( bool disposing ) {
			// The reference is released once and the field is cleared, so a second Dispose does
			// nothing.
			if( pFont != null ) {
				((IUnknown*)pFont)->Release();
				pFont = null;
			}
		}
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
