/*
 * Mutable red, green, blue float color, read from and written to the native RGB struct as three
 * consecutive floats in that order.
 */
namespace DirectX
{
	public class RGBFloatColor
	{
		protected float				red;
		protected float				green;
		protected	float			blue;

		internal unsafe RGBFloatColor( DXGI_RGB * rgb )
		{
			this.red = *((float*)rgb);
			this.green = *(((float*)rgb)+1);
			this.blue = *(((float*)rgb)+2);
		}

		public RGBFloatColor    ( float red, float green, float blue )
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
		}

		public float			Red
		{
			get { return this.red; }
			set { this.red = value; }
		}

		public float			Green
		{
			get { return this.green; }
			set { this.green = value; }
		}

		public float 			Blue
		{
			get { return this.blue; }
			set { this.blue = value; }
		}

		/// <summary>
		/// Mirrors the pointer constructor's order, so a color read and filled back keeps its three
		/// values.
		/// </summary>
		internal unsafe void				Fill( DXGI_RGB * rgb )
		{
			*((float*)rgb)=this.red;
			*(((float*)rgb)+1)=this.green;
			*(((float*)rgb)+2)=this.blue;
		}
	}
}
