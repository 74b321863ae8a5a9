/*
 * Eight-byte pixel with two unsigned 32-bit integer channels, red then green, each marshaled as
 * four bytes.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R32G32UnsignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R32G32UnsignedInteger)]
	public struct R32G32UnsignedInteger
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U4)]
		private uint		red;
		[MarshalAs(UnmanagedType.U4)]
		private uint		green;
		#endregion

		#region constructor
		public			R32G32UnsignedInteger		(uint R, uint G)
		{
			red=R; green=G;
		}
		#endregion

		#region Properties
		public	uint				R
		{
			get { return red; }
			set { red=value; }
		}
		public	uint				G
		{
			get { return green; }
			set { green=value; }
		}
		#endregion
	}

}
