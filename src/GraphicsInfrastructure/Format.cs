/*
 * Defines pixel and element formats. The Format enum uses the DXGI_FORMAT numbering from Unknown
 * (0) through B8G8R8X8UnsignedNormalized (88). Each struct after it is tagged with one Format
 * value and gives the memory layout of a single element of that format. All struct fields are
 * private, so code outside the struct cannot read them; the structs only fix each element's size
 * and field order.
 */
namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// Members are listed from the highest value down. The explicit number, not the position in the
	/// list, sets each value, so renumbering a member changes what any stored or exchanged value
	/// means.
	/// </summary>
	public enum Format
	{
		B8G8R8X8UnsignedNormalized = 88, 
		B8G8R8A8UnsignedNormalized = 87, 
		B5G5R5A1UnsignedNormalized = 86, 
		B5G6R5UnsignedNormalized = 85,

		BC5SignedNormalized = 84, 
		BC5UnsignedNormalized = 83, 
		BC5Typeless = 82, 

		BC4SignedNormalized = 81, 
		BC4UnsignedNormalized = 80, 
		BC4Typeless = 79,

		BC3UnsignedNormalizedSRGB = 78, 
		BC3UnsignedNormalized = 77, 
		BC3Typeless = 76, 

		BC2UnsignedNormalizedSRGB = 75, 
		BC2UnsignedNormalized = 74, 
		BC2Typeless = 73, 

		BC1UnsignedNormalizedSRGB = 72,
		BC1UnsignedNormalized = 71, 
		BC1Typeless = 70,

		G8R8G8B8UnsignedNormalized = 69, 

		R8G8B8G8UnsignedNormalized = 68, 

		R9G9B9E5SHAREDEXP = 67, 

		R1UnsignedNormalized = 66, 

		A8UnsignedNormalized = 65, 

		R8SignedInteger = 64, 
		R8SignedNormalized = 63, 
		R8UnsignedInteger = 62, 
		R8UnsignedNormalized = 61, 
		R8Typeless = 60, 

		R16SignedInteger = 59, 
		R16SignedNormalized = 58, 
		R16UnsignedInteger = 57, 
		R16UnsignedNormalized = 56, 
		D16UnsignedNormalized = 55, 
		R16Float = 54, 
		R16Typeless = 53, 

		R8G8SignedInteger = 52, 
		R8G8SignedNormalized = 51, 
		R8G8UnsignedInteger = 50, 
		R8G8UnsignedNormalized = 49, 
		R8G8Typeless = 48,

		X24TypelessG8UnsignedInteger = 47, 

		R24UnsignedNormalizedX8Typeless = 46, 
		D24UnsignedNormalizedS8UnsignedInteger = 45, 
		R24G8Typeless = 44, 

		R32SignedInteger = 43, 
		R32UnsignedInteger = 42,
		R32Float = 41, 
		D32Float = 40, 
		R32Typeless = 39,
		
		R16G16SignedInteger = 38,
		R16G16SignedNormalized = 37,
		R16G16UnsignedInteger = 36,
		R16G16UnsignedNormalized = 35,
		R16G16Float = 34,
		R16G16Typeless = 33,

		R8G8B8A8SignedInteger = 32, 
		R8G8B8A8SignedNormalized = 31, 
		R8G8B8A8UnsignedInteger = 30, 
		R8G8B8A8UnsignedNormalizedSRGB = 29, 
		R8G8B8A8UnsignedNormalized = 28, 
		R8G8B8A8Typeless = 27, 

		R11G11B10Float = 26, 

		R10G10B10A2UnsignedInteger = 25, 
		R10G10B10A2UnsignedNormalized = 24, 
		R10G10B10A2Typeless = 23, 

		X32TypelessG8X24UnsignedInteger = 22, 
		R32FloatX8X24Typeless = 21, 
		D32FloatS8X24UnsignedInteger = 20, 
		R32G8X24Typeless = 19,

		R32G32SignedInteger = 18,
		R32G32UnsignedInteger = 17,
		R32G32Float = 16,
		R32G32Typeless = 15,

		R16G16B16A16SignedInteger = 14,
		R16G16B16A16SignedNormalized = 13,
		R16G16B16A16UnsignedInteger = 12,
		R16G16B16A16UnsignedNormalized = 11,
		R16G16B16A16Float = 10,
		R16G16B16A16Typeless = 9,

		R32G32B32SignedInteger = 8,
		R32G32B32UnsignedInteger = 7,
		R32G32B32Float = 6,
		R32G32B32Typeless = 5,

		R32G32B32A32SignedInteger = 4,
		R32G32B32A32UnsignedInteger = 3,
		R32G32B32A32Float = 2,
		R32G32B32A32Typeless = 1,
		Unknown = 0,
	};

	/// <summary>
	/// Each element is two bytes: a G byte followed by a byte named RB.
	/// </summary>
	[Format(Format.G8R8G8B8UnsignedNormalized)]
	public struct	G8R8G8B8UnsignedNormalized
	{
		byte	G;
		byte	RB;
	};

	[Format(Format.R8G8B8G8UnsignedNormalized)]
	public struct	R8G8B8G8UnsignedNormalized
	{
		byte	RB;
		byte	G;
	};

	/// <summary>
	/// Each 16-bit float is kept as its raw ushort bit pattern. Reading a field as an integer gives
	/// those bits, not the float value; for example, 1.0 in half precision reads as 0x3C00.
	/// </summary>
	[Format(Format.R16G16Float)]
	public struct	R16G16Float
	{
		ushort	R;
		ushort	G;

	}

	[Format(Format.R16G16B16A16Float)]
	public struct	R16G16B16A16Float
	{
		ushort	R;
		ushort	G;
		ushort	B;
		ushort	A;
	};

	[Format(Format.R16Float)]
	public struct	R16Float
	{
		ushort	R;
	};

	/// <summary>
	/// The whole 32-bit element is held in one uint. The 24-bit part and the 8-bit part have to be
	/// separated by shifting and masking.
	/// </summary>
	[Format(Format.X24TypelessG8UnsignedInteger)]
	public struct	X24TypelessG8UnsignedInteger
	{
		uint	XS;
	}

	[Format(Format.R24UnsignedNormalizedX8Typeless)]
	public struct	R24UnsignedNormalizedX8Typeless
	{
		uint	DX;
	}

	/// <summary>
	/// Four channels of 10, 10, 10 and 2 bits are packed into one 32-bit uint.
	/// </summary>
	[Format(Format.R10G10B10A2UnsignedNormalized)]
	public struct	R10G10B10A2UnsignedNormalized
	{
		uint	RGBA;
	};

	[Format(Format.R10G10B10A2UnsignedInteger)]
	public struct	R10G10B10A2UnsignedInteger
	{
		uint	RGBA;
	}

	/// <summary>
	/// The 11-, 11- and 10-bit float channels add up to exactly 32 bits and share one uint.
	/// </summary>
	[Format(Format.R11G11B10Float)]
	public struct	R11G11B10Float
	{
		uint	RGBA;
	}

	/// <summary>
	/// Three 9-bit mantissas and a 5-bit exponent shared by all three channels fill one uint.
	/// </summary>
	[Format(Format.R9G9B9E5SHAREDEXP)]
	public struct	R9G9B9E5SHAREDEXP
	{
		uint	RGBE;
	}

	/// <summary>
	/// Each element is 64 bits: a 32-bit float followed by a uint for the remaining bits.
	/// </summary>
	[Format(Format.R32FloatX8X24Typeless)]
	public struct	R32FloatX8X24Typeless
	{
		float	D;
		uint	X;
	}

	[Format(Format.X32TypelessG8X24UnsignedInteger)]
	public struct	X32TypelessG8X24UnsignedInteger
	{
		uint	X;
		uint	S;
	}; 
}
