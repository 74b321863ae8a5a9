/*
 * Four-byte pixel with unsigned 8-bit integer channels stored in red, green, blue, alpha order.
 * Each channel is read as a whole number from 0 to 255.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R8G8B8A8UnsignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R8G8B8A8UnsignedInteger)]
	public struct R8G8B8A8UnsignedInteger
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U1)]
		private	byte				red;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				green;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				blue;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				alpha;
		#endregion

		#region constructor
		public			R8G8B8A8UnsignedInteger		(byte R, byte G, byte B, byte A)
		{
			red=R; green=G; blue=B; alpha=A;
		}
		#endregion

		#region Properties
		public	byte				R
		{
			get { return red; }
			set { red=value; }
		}
		public	byte				G
		{
			get { return green; }
			set { green=value; }
		}
		public	byte				B
		{
			get { return blue; }
			set { blue=value; }
		}
		public	byte				A
		{
			get { return alpha; }
			set { alpha=value; }
		}
		#endregion
	}

}
