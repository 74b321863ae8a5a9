/*
 * One-byte pixel for the alpha-only 8-bit format. The Format attribute ties the struct to its DXGI
 * format, and with sequential layout each element takes exactly one byte.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI DXGI_FORMAT_A8UnsignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.A8UnsignedNormalized)]
	public struct A8UnsignedNormalized
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U1)]
		private	byte				alpha;
		#endregion

		#region constructor
		public			A8UnsignedNormalized				(byte A)
		{ alpha = A; }
		#endregion

		#region Properties
		public	byte			A
		{
			get { return alpha; }
			set { alpha=value; }
		}
		#endregion
	}

}
