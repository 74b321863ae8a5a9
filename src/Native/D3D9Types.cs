// Native Direct3D 9 structures and enumerations (d3d9types.h, d3d9caps.h), 64-bit layouts.
using System.Runtime.InteropServices;

/// <summary>
/// Explicit values keep the native numbers across the gaps, e.g. 11 then 26, because these enums
/// are passed straight to the device.
/// </summary>
public enum _D3DTEXTURESTAGESTATETYPE
{
	D3DTSS_COLOROP = 1, D3DTSS_COLORARG1 = 2, D3DTSS_COLORARG2 = 3, D3DTSS_ALPHAOP = 4, D3DTSS_ALPHAARG1 = 5,
	D3DTSS_ALPHAARG2 = 6, D3DTSS_TEXCOORDINDEX = 11, D3DTSS_COLORARG0 = 26, D3DTSS_ALPHAARG0 = 27,
	D3DTSS_RESULTARG = 28, D3DTSS_CONSTANT = 32
}

public enum _D3DSAMPLERSTATETYPE
{
	D3DSAMP_ADDRESSU = 1, D3DSAMP_ADDRESSV = 2, D3DSAMP_ADDRESSW = 3, D3DSAMP_BORDERCOLOR = 4, D3DSAMP_MAGFILTER = 5,
	D3DSAMP_MINFILTER = 6, D3DSAMP_MIPFILTER = 7, D3DSAMP_MAXMIPLEVEL = 9, D3DSAMP_MAXANISOTROPY = 10,
	D3DSAMP_SRGBTEXTURE = 11, D3DSAMP_ELEMENTINDEX = 12, D3DSAMP_DMAPOFFSET = 13
}

[StructLayout(LayoutKind.Sequential)]
public struct _D3DDISPLAYMODE { public uint Width, Height, RefreshRate; public int Format; }

[StructLayout(LayoutKind.Sequential)]
public struct _D3DRASTER_STATUS { public int InVBlank; public uint ScanLine; }

[StructLayout(LayoutKind.Sequential)]
public struct _D3DVIEWPORT9 { public uint X, Y, Width, Height; public float MinZ, MaxZ; }

/// <summary>
/// Only the first two fields are declared; Size = 304 reserves the rest so GetDeviceCaps can write
/// the whole native struct, while only DeviceType and AdapterOrdinal can be read.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 304)]
public struct _D3DCAPS9 { public int DeviceType; public uint AdapterOrdinal; }

/// <summary>
/// On 64-bit the seven 4-byte fields before hDeviceWindow take 28 bytes, so the pointer is padded
/// to offset 32 and the struct is 64 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _D3DPRESENT_PARAMETERS_
{
	public uint BackBufferWidth, BackBufferHeight;
	public int BackBufferFormat;
	public uint BackBufferCount;
	public int MultiSampleType;
	public uint MultiSampleQuality;
	public int SwapEffect;
	public void* hDeviceWindow;
	public int Windowed;
	public int EnableAutoDepthStencil;
	public int AutoDepthStencilFormat;
	public uint Flags;
	public uint FullScreen_RefreshRateInHz;
	public uint PresentationInterval;
}
