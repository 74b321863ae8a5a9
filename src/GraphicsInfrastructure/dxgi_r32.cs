/*
 * Three single-channel four-byte pixel structs: float, unsigned integer and signed integer. Each
 * holds one red value, and the Format attribute ties each struct to its format.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R32Float 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R32Float)]
	public struct R32Float
	{
		#region memory definition
		private	float				red;
		#endregion

		#region constructor
		public			R32Float	(float R)
		{ red = R;	}
		#endregion

		#region Properties
		public	float				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

	/// <summary> DXGI R32UnsignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R32UnsignedInteger)]
	public struct R32UnsignedInteger
	{
		#region memory definition
		/// <summary>
		/// Unsigned 32-bit value, marshaled as four bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.U4)]
		private	uint				red;
		#endregion

		#region constructor
		public			R32UnsignedInteger	(uint R)
		{ red = R;	}
		#endregion

		#region Properties
		public	uint				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion	
	}

	/// <summary> DXGI R32SignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R32SignedInteger)]
	public struct R32SignedInteger
	{
		#region memory definition
		/// <summary>
		/// Signed 32-bit value; no marshaling attribute is needed for a plain int.
		/// </summary>
		private 	int				red;
		#endregion

		#region constructor
		public			R32SignedInteger	(int R)
		{ red = R;	}
		#endregion

		#region Properties
		public	int				R
		{
			get { return red; }
			set { red = value; }
		}
		#endregion
	}

}
