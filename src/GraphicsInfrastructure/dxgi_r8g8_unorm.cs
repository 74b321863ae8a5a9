/*
 * Two-byte pixel with unsigned 8-bit normalized channels, red then green. 255 reads as 1.0 and 128
 * as about 0.502.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R8G8UnsignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R8G8UnsignedNormalized)]
	public struct R8G8UnsignedNormalized
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U1)]
		private	byte				red;
		[MarshalAs(UnmanagedType.U1)]
		private	byte				green;
		#endregion

		#region constructor
		public			R8G8UnsignedNormalized		(byte R, byte G)
		{	red=R; green=G;	}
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
		#endregion
	}

}
