/*
 * Two single-channel one-byte pixel structs, signed normalized and signed integer. They share the
 * same storage and differ only in the Format attribute.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R8SignedNormalized 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R8SignedNormalized)]
	public struct R8SignedNormalized
	{
		#region memory definition
		/// <summary>
		/// Raw signed byte; for signed normalized, 127 reads as 1.0, and both -127 and -128 read as
		/// -1.0.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				red;
		#endregion

		#region constructor
		public			R8SignedNormalized	(sbyte R)
		{ red = R;	}
		#endregion

		#region Properties
		public	sbyte				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

	/// <summary> DXGI R8SignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R8SignedInteger)]
	public struct R8SignedInteger
	{
		#region memory definition
		/// <summary>
		/// Signed byte read as a whole number from -128 to 127.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)]
		private	sbyte				red;
		#endregion

		#region constructor
		public			R8SignedInteger	(sbyte R)
		{ red = R;	}
		#endregion

		#region Properties
		public	sbyte				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

}
