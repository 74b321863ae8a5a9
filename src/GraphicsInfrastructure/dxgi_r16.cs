/*
 * Four single-channel 16-bit pixel structs, each two bytes long. Normalized and integer variants
 * store the same raw bits and differ only in the Format attribute, which decides how the value is
 * read.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R16UnsignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R16UnsignedNormalized)]
	public struct R16UnsignedNormalized
	{
		#region memory definition
		/// <summary>
		/// Raw unsigned value; for unsigned normalized, 65535 reads as 1.0 and 32768 as about 0.5.
		/// </summary>
		[MarshalAs(UnmanagedType.U2)]
		private	ushort				red;
		#endregion

		#region constructor
		public			R16UnsignedNormalized	(ushort R)
		{ red = R;	}
		#endregion

		#region Properties
		public	ushort				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

	/// <summary> DXGI R16UnsignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R16UnsignedInteger)]
	public struct R16UnsignedInteger
	{
		#region memory definition
		/// <summary>
		/// Same storage as the normalized struct, but the value is read as a whole number.
		/// </summary>
		[MarshalAs(UnmanagedType.U2)]
		private	ushort				red;
		#endregion

		#region constructor
		public			R16UnsignedInteger	(ushort R)
		{ red = R;	}
		#endregion

		#region Properties
		public	ushort				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

	/// <summary> DXGI R16SignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R16SignedNormalized)]
	public struct R16SignedNormalized
	{
		#region memory definition
		/// <summary>
		/// Raw signed value; for signed normalized, 32767 reads as 1.0, and both -32767 and -32768
		/// read as -1.0.
		/// </summary>
		[MarshalAs(UnmanagedType.I2)]
		private	short				red;
		#endregion

		#region constructor
		public			R16SignedNormalized	(short R)
		{ red = R;	}
		#endregion

		#region Properties
		public	short				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

	/// <summary> DXGI R16SignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R16SignedInteger)]
	public struct R16SignedInteger
	{
		#region memory definition
		/// <summary>
		/// Signed 16-bit value read as a whole number.
		/// </summary>
		[MarshalAs(UnmanagedType.I2)]
		private	short				red;
		#endregion

		#region constructor
		public			R16SignedInteger	(short R)
		{ red = R;	}
		#endregion

		#region Properties
		public	short				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

}
