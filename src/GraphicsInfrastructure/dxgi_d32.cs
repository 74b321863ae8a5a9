/*
 * Four-byte pixel holding a 32-bit float depth value, tied to its format by the attribute.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary> DXGI D32Float 1.0c# 2662.24734 07/31/2012</summary>
	[StructLayout(LayoutKind.Sequential)]
	[Format(Format.D32Float)]
	public struct D32Float
	{
		#region memory definition
		private	float				depth;
		#endregion

		#region constructor
		public			D32Float	(float D)
		{ depth = D;	}
		#endregion

		#region Properties
		public	float				D
		{
			get { return depth; }
			set { depth=value; }
		}
		#endregion
	}

}
