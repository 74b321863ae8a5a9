/*
 * Four-byte pixel with signed 8-bit normalized channels stored in red, green, blue, alpha order.
 * 127 reads as 1.0, and both -127 and -128 read as -1.0.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R8G8B8A8SignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R8G8B8A8SignedNormalized)]
	public struct R8G8B8A8SignedNormalized
	{
		#region memory definition
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				red;
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				green;
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				blue;
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				alpha;
		#endregion

		#region constructor
		public			R8G8B8A8SignedNormalized	(sbyte R, sbyte G, sbyte B, sbyte A)
		{
			red=R; green=G; blue=B; alpha=A;
		}
		#endregion

		#region Properties
		public	sbyte				R
		{
			get { return red; }
			set { red=value; }
		}
		public	sbyte				G
		{
			get { return green; }
			set { green=value; }
		}
		public	sbyte				B
		{
			get { return blue; }
			set { blue=value; }
		}
		public	sbyte				A
		{
			get { return alpha; }
			set { alpha=value; }
		}
		#endregion
	}

}
