// Native Direct3D 10 and D3DX10 structures and enumerations (d3d10.h, d3dx10.h), 64-bit layouts.
// A type that only travels as a pointer is empty.
using System.Runtime.InteropServices;

/// <summary>
/// Each member is given its native value explicitly, so casts to and from the native number stay
/// exact.
/// </summary>
public enum D3D10_DRIVER_TYPE { D3D10_DRIVER_TYPE_HARDWARE = 0, D3D10_DRIVER_TYPE_REFERENCE = 1, D3D10_DRIVER_TYPE_NULL = 2, D3D10_DRIVER_TYPE_SOFTWARE = 3 }

public enum D3D10_USAGE { D3D10_USAGE_DEFAULT = 0, D3D10_USAGE_IMMUTABLE = 1, D3D10_USAGE_DYNAMIC = 2, D3D10_USAGE_STAGING = 3 }

/// <summary>
/// No member is 0, so a default D3D10_MAP matches no map type.
/// </summary>
public enum D3D10_MAP { D3D10_MAP_READ = 1, D3D10_MAP_WRITE = 2, D3D10_MAP_READ_WRITE = 3, D3D10_MAP_WRITE_DISCARD = 4, D3D10_MAP_WRITE_NO_OVERWRITE = 5 }

/// <summary>
/// Only the members named here are declared; other native values can still be cast in as numbers.
/// </summary>
public enum D3D10_STENCIL_OP { D3D10_STENCIL_OP_KEEP = 1 }

public enum D3D10_COMPARISON_FUNC { D3D10_COMPARISON_NEVER = 1 }

public enum _D3D10_DEVICE_STATE_TYPES { D3D10_DST_SO_BUFFERS = 1 }

public enum D3DX10_IMAGE_FILE_FORMAT { D3DX10_IFF_BMP = 0 }

/// <summary>
/// Four 4-byte enum fields, 16 bytes, in native order.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct D3D10_DEPTH_STENCILOP_DESC
{
	public D3D10_STENCIL_OP StencilFailOp;
	public D3D10_STENCIL_OP StencilDepthFailOp;
	public D3D10_STENCIL_OP StencilPassOp;
	public D3D10_COMPARISON_FUNC StencilFunc;
}

/// <summary>
/// Sequential layout makes field order the binary order: five 4-byte fields, 20 bytes, with the
/// flags as plain uint masks.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct D3D10_BUFFER_DESC
{
	public uint ByteWidth;
	public D3D10_USAGE Usage;
	public uint BindFlags;
	public uint CPUAccessFlags;
	public uint MiscFlags;
}

/// <summary>
/// On 64-bit an 8-byte pointer is followed by two 4-byte pitches, 16 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3D10_SUBRESOURCE_DATA
{
	public void* pSysMem;
	public uint SysMemPitch;
	public uint SysMemSlicePitch;
}

[StructLayout(LayoutKind.Sequential)]
public struct D3D10_TEXTURE1D_DESC
{
	public uint Width, MipLevels, ArraySize;
	public DXGI_FORMAT Format;
	public D3D10_USAGE Usage;
	public uint BindFlags, CPUAccessFlags, MiscFlags;
}

/// <summary>
/// SampleDesc sits between Format and Usage exactly as in the native struct; moving it would shift
/// every later field.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct D3D10_TEXTURE2D_DESC
{
	public uint Width, Height, MipLevels, ArraySize;
	public DXGI_FORMAT Format;
	public DXGI_SAMPLE_DESC SampleDesc;
	public D3D10_USAGE Usage;
	public uint BindFlags, CPUAccessFlags, MiscFlags;
}

[StructLayout(LayoutKind.Sequential)]
public struct D3D10_TEXTURE3D_DESC
{
	public uint Width, Height, Depth, MipLevels;
	public DXGI_FORMAT Format;
	public D3D10_USAGE Usage;
	public uint BindFlags, CPUAccessFlags, MiscFlags;
}

// The CD3D10_*_DESC helper classes of d3d10.h have the layout of the plain descriptions.
[StructLayout(LayoutKind.Sequential)]
public struct CD3D10_TEXTURE1D_DESC { public D3D10_TEXTURE1D_DESC desc; }

[StructLayout(LayoutKind.Sequential)]
public struct CD3D10_TEXTURE2D_DESC { public D3D10_TEXTURE2D_DESC desc; }

[StructLayout(LayoutKind.Sequential)]
public struct CD3D10_TEXTURE3D_DESC { public D3D10_TEXTURE3D_DESC desc; }

/// <summary>
/// An 8-byte pointer and a 4-byte RowPitch, padded to 16 bytes on 64-bit.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3D10_MAPPED_TEXTURE2D
{
	public void* pData;
	public uint RowPitch;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3D10_MAPPED_TEXTURE3D
{
	public void* pData;
	public uint RowPitch;
	public uint DepthPitch;
}

/// <summary>
/// left, top and front name the first texel included and right, bottom and back the first excluded,
/// so a whole 4 by 2 texture is 0, 0, 0 to 4, 2, 1.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct D3D10_BOX
{
	public uint left, top, front, right, bottom, back;
}

[StructLayout(LayoutKind.Sequential)]
public struct D3D10_VIEWPORT
{
	public int TopLeftX, TopLeftY;
	public uint Width, Height;
	public float MinDepth, MaxDepth;
}

/// <summary>
/// On 64-bit the pointer takes 8 bytes and six 4-byte fields follow, 32 bytes; SemanticName must
/// point to a null-terminated byte string that stays valid during the call.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3D10_INPUT_ELEMENT_DESC
{
	public sbyte* SemanticName;
	public uint SemanticIndex;
	public DXGI_FORMAT Format;
	public uint InputSlot;
	public uint AlignedByteOffset;
	public int InputSlotClass;
	public uint InstanceDataStepRate;
}

/// <summary>
/// An 8-byte pointer, a 4-byte index and three bytes make 15 bytes, padded to 16.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3D10_SO_DECLARATION_ENTRY
{
	public sbyte* SemanticName;
	public uint SemanticIndex;
	public byte StartComponent;
	public byte ComponentCount;
	public byte OutputSlot;
}

[StructLayout(LayoutKind.Sequential)]
public struct D3D10_COUNTER_INFO
{
	public int LastDeviceDependentCounter;
	public uint NumSimultaneousCounters;
	public byte NumDetectableParallelUnits;
}

/// <summary>
/// An array of macros ends with an entry whose Name and Definition are both null.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _D3D10_SHADER_MACRO
{
	public sbyte* Name;
	public sbyte* Definition;
}

/// <summary>
/// Declared without fields but with a fixed size, so native code can read and write the whole
/// block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 76)]
public struct _D3D10_STATE_BLOCK_MASK { }

[StructLayout(LayoutKind.Sequential)]
public struct D3DX10_IMAGE_INFO
{
	public uint Width, Height, Depth, ArraySize, MipLevels, MiscFlags;
	public DXGI_FORMAT Format;
	public int ResourceDimension;
	public D3DX10_IMAGE_FILE_FORMAT ImageFileFormat;
}

/// <summary>
/// Twelve 4-byte fields take 48 bytes, so pSrcInfo starts at offset 48 and the struct is 56 bytes
/// on 64-bit.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3DX10_IMAGE_LOAD_INFO
{
	public uint Width, Height, Depth, FirstMipLevel, MipLevels;
	public D3D10_USAGE Usage;
	public uint BindFlags, CpuAccessFlags, MiscFlags;
	public DXGI_FORMAT Format;
	public uint Filter, MipFilter;
	public D3DX10_IMAGE_INFO* pSrcInfo;
}

public struct _D3DX10_SPRITE { }

/// <summary>Native ID3D10Include: not a COM object; its vtable has Open (slot 0) and Close (slot 1).</summary>
public unsafe struct ID3D10Include { public void** lpVtbl; }
