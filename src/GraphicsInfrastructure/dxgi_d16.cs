/*
 * Two-byte pixel holding an unsigned 16-bit depth value, tied to its depth format by the Format
 * attribute.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI D16UnsignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.D16UnsignedNormalized)]
	public struct D16UnsignedNormalized
	{
		#region memory definition
		[MarshalAs(UnmanagedType.U2)]
		private	ushort				depth;
		#endregion

		#region constructor
		public			D16UnsignedNormalized	(ushort D)
		{ depth = D;	}
		#endregion

		#region Properties
		public	ushort				D
		{
			get { return depth; }
			set { depth=value; }
		}
		#endregion
	}

}
