/*
 * Two-byte pixel with signed 8-bit integer channels, red then green, each read as a whole number
 * from -128 to 127.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R8G8SignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R8G8SignedInteger)]
	public struct R8G8SignedInteger
	{
		#region memory definition
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				red;
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				green;
		#endregion

		#region constructor
		public			R8G8SignedInteger			(sbyte R, sbyte G)
		{	red=R; green=G;	}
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
		#endregion
	}

}
