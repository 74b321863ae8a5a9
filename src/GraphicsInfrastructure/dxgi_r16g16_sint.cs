/*
 * Four-byte pixel with two signed 16-bit integer channels, red then green, read as whole numbers.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R16G16SignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R16G16SignedInteger)]
	public struct R16G16SignedInteger
	{
		#region memory definition
		[MarshalAs(UnmanagedType.I2)]
		private	short				red;
		[MarshalAs(UnmanagedType.I2)]
		private	short				green;
		#endregion

		#region constructor
		public			R16G16SignedInteger		(short R, short G)
		{
			red=R; green=G;
		}
		#endregion

		#region Properties
		public	short				R
		{
			get { return red; }
			set { red=value; }
		}
		public	short				G
		{
			get { return green; }
			set { green=value; }
		}
		#endregion
	}

}
