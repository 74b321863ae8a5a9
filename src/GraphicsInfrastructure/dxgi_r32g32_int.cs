/*
 * Eight-byte pixel with two signed 32-bit integer channels, red then green, laid out sequentially.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI R32G32SignedInteger 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.R32G32SignedInteger)]
	public struct R32G32SignedInteger
	{
		#region memory definition
		private	int				red;
		private	int				green;
		#endregion

		#region constructor
		public			R32G32SignedInteger		(int R, int G)
		{
			red=R; green=G;
		}
		#endregion

		#region Properties
		public	int				R
		{
			get { return red; }
			set { red=value; }
		}
		public	int				G
		{
			get { return green; }
			set { green=value; }
		}
		#endregion
	}

}
