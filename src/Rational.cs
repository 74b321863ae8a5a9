/*
 * Numerator and denominator pair, read from and written to the native rational struct as two
 * consecutive ints, that converts to a floating value.
 */
using System.Runtime.InteropServices;

namespace DirectX
{
	/// <summary> Rational value </summary>	
	public struct Rational
	{
		[MarshalAs(UnmanagedType.I4)]
		private					int				numerator;
		[MarshalAs(UnmanagedType.I4)]
		private					int				denominator;
	
		internal unsafe Rational(DXGI_RATIONAL* rRational)
		{	
			this.numerator = *((int*)rRational);	
			this.denominator = *(((int*)rRational)+1);	
		}

		public			Rational		( int numerator, int denominator)
		{ this.numerator=numerator; this.denominator=denominator; }
		
		public int						Numerator
		{
			get { return numerator;}
			set { numerator=value;}
		}
		
		public int						Denominator
		{
			get { return denominator;}
			set { denominator=value;}
		}
		
		/// <summary>
		/// A zero denominator returns 1 instead of dividing. 60000/1001 gives about 59.94, while
		/// 0/0, as ModeDescription leaves it without a refresh rate, gives 1.
		/// </summary>
		public float					ToSingle()
		{	int denom=denominator; if(denom==0) return 1.0f;
			return (float)numerator/(float)denom; }
		
		public double					ToDouble()
		{	int denom=denominator; if(denom==0) return 1.0;
			return (double)numerator/(double)denom; }
		
		/// <summary>
		/// Mirrors the pointer constructor: numerator first, denominator second.
		/// </summary>
		internal unsafe void			Fill( DXGI_RATIONAL * rRational )
		{	
			*((int*)rRational)=numerator;	
			*(((int*)rRational)+1)=denominator;	
		}

	}
}
