/*
 * Four-byte pixel for the BGRX 8-bit format, laid out like the BGRA struct. The fourth byte is the
 * format's unused X channel, exposed here through A.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI B8G8R8X8UnsignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.B8G8R8X8UnsignedNormalized)]
	public struct B8G8R8X8UnsignedNormalized
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U1)]
		private	byte				blue;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				green;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				red;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				alpha;
		#endregion

		#region Properties
		public	byte				B
		{
			get { return blue;} 
			set { blue=value; }
		}
		public	byte				G
		{
			get { return green;} 
			set { green=value; }
		}
		public	byte				R
		{
			get { return red;} 
			set { red=value; }
		}
		public	byte				A
		{
			get { return alpha;} 
			set { alpha=value; }
		}
		#endregion
	}

}
