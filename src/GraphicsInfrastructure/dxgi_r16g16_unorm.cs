/*
 * Four-byte pixel with two unsigned 16-bit normalized channels, red then green. 65535 reads as 1.0
 * and 32768 as about 0.5.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R16G16UnsignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R16G16UnsignedNormalized)]
	public struct R16G16UnsignedNormalized
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U2)]
		private	ushort				red;
		[MarshalAs(UnmanagedType.U2)]
		private	ushort				green;
		#endregion

		#region constructor
		public			R16G16UnsignedNormalized	(ushort R, ushort G)
		{
			red=R; green=G;
		}
		#endregion

		#region Properties
		public	ushort				R
		{
			get { return red; }
			set { red=value; }
		}
		public	ushort				G
		{
			get { return green; }
			set { green=value; }
		}
		#endregion
	}

}
