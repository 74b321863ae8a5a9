namespace DirectX
{
	/// <summary>
	/// Represents a red, green, blue, alpha (RGBA) color.
	/// </summary>
	public class RGBAColor
	{
		/// <summary>
		/// The components are plain bytes, so each holds 0-255 and the setters accept any byte
		/// without further checks.
		/// </summary>
		protected byte red;
		protected byte green;
		protected byte blue;
		protected byte alpha;

		#region Constructors
		/// <summary>
		/// Constructs an RGBA color from a given 32-bit unsigned integer.
		/// </summary>
		/// <param name="RGBA">A 32-bit unsigned number with the RGBA value in the lower 32-bits.</param>
		internal RGBAColor(uint RGBA)
		{
			// The uint is read as RGBA with red in the top byte, and each byte cast keeps only the
			// low 8 bits. For example, 0x11223344 gives red 0x11, green 0x22, blue 0x33 and alpha
			// 0x44.
			red   = (byte)(RGBA >> 24);
			green = (byte)(RGBA >> 16);
			blue  = (byte)(RGBA >> 8);
			alpha = (byte)(RGBA);
		}

		/// <summary>
		/// Constructs an RGBA color from a given set of color components (from 0-255).
		/// </summary>
		/// <remarks>A value of 0 means the color should not be added. A value of 255 means the color should be added in full.</remarks>
		/// <param name="red">The red component.</param>
		/// <param name="green">The green component.</param>
		/// <param name="blue">The blue component.</param>
		/// <param name="alpha">The alpha (opacity) component.</param>
		public RGBAColor(byte red, byte green, byte blue, byte alpha)
		{
			this.red   = red;
			this.green = green;
			this.blue  = blue;
			this.alpha = alpha;
		}

		/// <summary>
		/// This copies the four bytes, so later changes to either instance leave the other
		/// untouched. A null color throws NullReferenceException.
		/// </summary>
		public RGBAColor(RGBAColor color)
		{
			red   = color.red;
			green = color.green;
			blue  = color.blue;
			alpha = color.alpha;
		}
		#endregion

		/// <summary>
		/// Gets or sets the red color component.
		/// </summary>
		public byte Red
		{
			get { return red; }
			set { red = value; }
		}

		/// <summary>
		/// Gets or sets the green color component.
		/// </summary>
		public byte Green
		{
			get { return green; }
			set { green = value; }
		}

		/// <summary>
		/// Gets or sets the blue color component.
		/// </summary>
		public byte Blue
		{
			get { return blue; }
			set { blue = value; }
		}

		/// <summary>
		/// Gets or sets the alpha (opacity) color component.
		/// </summary>
		public byte Alpha
		{
			get { return alpha; }
			set { alpha = value; }
		}


		internal uint GetD3DColor()
		{
			// This packs the components as ARGB with alpha in the top byte, which is not the RGBA
			// order the uint constructor reads. For example, red 0x11, green 0x22, blue 0x33 and
			// alpha 0x44 give 0x44112233.
			return (((uint)alpha << 8 | red) << 8 | green) << 8 | blue;
		}
	}

	/// <summary>
	/// Represents an RGBA color with floating point components.
	/// </summary>
	public class RGBAFloatColor
	{
		protected float red;
		protected float green;
		protected float blue;
		protected float alpha;

		#region Constructors
		/// <summary>
		/// Creates an RGBA float color from a set of floating point color components (from 0.0f - 1.0f).
		/// </summary>
		/// <remarks>A value of 0.0f means the color should not be added. A value of 1.0f means the color should be added in full.</remarks>
		/// <param name="red">The red component.</param>
		/// <param name="green">The green component.</param>
		/// <param name="blue">The blue component.</param>
		/// <param name="alpha">The alpha (opacity) component.</param>
		public RGBAFloatColor(float red, float green, float blue, float alpha)
		{
			this.red   = red;
			this.green = green;
			this.blue  = blue;
			this.alpha = alpha;
		}

		public RGBAFloatColor(RGBAFloatColor color)
		{
			red   = color.red;
			green = color.green;
			blue  = color.blue;
			alpha = color.alpha;
		}
		#endregion

		/// <summary>
		/// Gets or sets the red color component.
		/// </summary>
		public float Red
		{
			get { return red; }
			set { red = value; }
		}

		/// <summary>
		/// Gets or sets the green color component.
		/// </summary>
		public float Green
		{
			get { return green; }
			set { green = value; }
		}

		/// <summary>
		/// Gets or sets the blue color component.
		/// </summary>
		public float Blue
		{
			get { return blue; }
			set { blue = value; }
		}

		/// <summary>
		/// Gets or sets the alpha (opacity) color component.
		/// </summary>
		public float Alpha
		{
			get { return alpha; }
			set { alpha = value; }
		}
	}
}
