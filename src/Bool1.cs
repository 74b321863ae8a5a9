using System;
using System.Runtime.InteropServices;

namespace DirectX
{
	/// <summary> Win32 type  Bool1 managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=1, Size=1, CharSet=CharSet.Auto )]
	public struct Bool1
	{
		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool				x;
		/// <summary> constructor</summary>
		/// <param name="x"></param>
		public Bool1([MarshalAs(UnmanagedType.U1)] bool x)
		{ this.x=x; }
		
		/// <summary> vector X element</summary>
		public bool		X
		{ 
			// The field is marshaled as one byte (U1) rather than the default four-byte Win32
			// BOOL, which keeps Bool1 at its declared Size of 1.
			[return: MarshalAs(UnmanagedType.U1)] get { return x;}
			// The setter stores the value as given; on the native side a zero byte reads as false
			// and any other byte as true.
			[param: MarshalAs(UnmanagedType.U1)] set { x=value;} 
		}
	}
	
	/// <summary> Win32 type  Bool2 managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=2, Size=2, CharSet=CharSet.Auto )]
	public struct Bool2
	{
		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				x;

		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				y;

		/// <summary> Constructor</summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public Bool2([MarshalAs(UnmanagedType.U1)] bool x, 
					 [MarshalAs(UnmanagedType.U1)] bool y)
		{ this.x=x; this.y=y; }
		
		/// <summary> vector X element</summary>
		public bool						X
		{ 
			// Bool2 places X at byte 0 and Y at byte 1, and the two U1 fields fill the declared
			// Size of 2 exactly.
			[return: MarshalAs(UnmanagedType.U1)] get { return x;}
			[param: MarshalAs(UnmanagedType.U1)] set { x=value;} 
		}

		/// <summary> vector Y element</summary>
		public bool						Y
		{ 
			// Y follows X directly because Pack=2 inserts no padding between one-byte fields.
			[return: MarshalAs(UnmanagedType.U1)] get { return y;}
			[param: MarshalAs(UnmanagedType.U1)] set { y=value;} 
		}

	}
	
	/// <summary> Win32 type  Bool3 managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=4, Size=4, CharSet=CharSet.Auto )]
	public struct Bool3
	{
		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				x;

		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				y;
		
		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				z;

		/// <summary> Constructor</summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public Bool3([MarshalAs(UnmanagedType.U1)] bool x, 
					 [MarshalAs(UnmanagedType.U1)] bool y,
					 [MarshalAs(UnmanagedType.U1)] bool z)
		{ this.x=x; this.y=y;this.z=z; }

		/// <summary> vector X element</summary>
		public bool						X
		{ 
			// Bool3 holds X, Y and Z in bytes 0 to 2. Size=4 adds one trailing padding byte, so an
			// array of Bool3 has a stride of 4 bytes, not 3.
			[return: MarshalAs(UnmanagedType.U1)] get { return x;}
			[param: MarshalAs(UnmanagedType.U1)] set { x=value;} 
		}

		/// <summary> vector Y element</summary>
		public bool						Y
		{ 
			// Y is at byte offset 1.
			[return: MarshalAs(UnmanagedType.U1)] get { return y;}
			[param: MarshalAs(UnmanagedType.U1)] set { y=value;} 
		}

		/// <summary> vector Z element</summary>
		public bool						Z
		{ 
			// Z is at byte offset 2, the last byte of data before the padding byte.
			[return: MarshalAs(UnmanagedType.U1)] get { return z;}
			[param: MarshalAs(UnmanagedType.U1)] set { z=value;} 
		}

	}
	
	/// <summary> Win32 type  Bool4 managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=4, Size=4, CharSet=CharSet.Auto )]
	public struct Bool4
	{
		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				x;

		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				y;
		
		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				z;

		/// <summary> Memory area </summary>
		[MarshalAs(UnmanagedType.U1)]
		private	bool				w;

		/// <summary> Constructor</summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		/// <param name="w"></param>
		public Bool4([MarshalAs(UnmanagedType.U1)] bool x, 
					 [MarshalAs(UnmanagedType.U1)] bool y,
					 [MarshalAs(UnmanagedType.U1)] bool z,
					 [MarshalAs(UnmanagedType.U1)] bool w)
		{ this.x=x; this.y=y;this.z=z;this.w=w; }

		/// <summary> vector X element</summary>
		public bool						X
		{ 
			// Bool4 packs X, Y, Z and W into bytes 0 to 3. This fills Size=4 with no padding, so
			// its size matches Bool3's.
			[return: MarshalAs(UnmanagedType.U1)] get { return x;}
			[param: MarshalAs(UnmanagedType.U1)] set { x=value;} 
		}

		/// <summary> vector Y element</summary>
		public bool						Y
		{ 
			// Y is at byte offset 1.
			[return: MarshalAs(UnmanagedType.U1)] get { return y;}
			[param: MarshalAs(UnmanagedType.U1)] set { y=value;} 
		}

		/// <summary> vector Z element</summary>
		public bool						Z
		{ 
			// Z is at byte offset 2.
			[return: MarshalAs(UnmanagedType.U1)] get { return z;}
			[param: MarshalAs(UnmanagedType.U1)] set { z=value;} 
		}

		/// <summary> vector W element</summary>
		public bool						W
		{ 
			// W is at byte offset 3.
			[return: MarshalAs(UnmanagedType.U1)] get { return w;}
			[param: MarshalAs(UnmanagedType.U1)] set { w=value;} 
		}
	}
}
