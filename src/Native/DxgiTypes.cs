// Native DXGI structures and enumerations (dxgi.h, dxgitype.h), 64-bit layouts.
using System.Runtime.InteropServices;

public enum DXGI_FORMAT { DXGI_FORMAT_UNKNOWN = 0 }

[StructLayout(LayoutKind.Sequential)]
public struct DXGI_RATIONAL { public uint Numerator, Denominator; }

[StructLayout(LayoutKind.Sequential)]
public struct DXGI_SAMPLE_DESC { public uint Count, Quality; }

[StructLayout(LayoutKind.Sequential)]
public struct DXGI_MODE_DESC
{
	public uint Width, Height;
	public DXGI_RATIONAL RefreshRate;
	public DXGI_FORMAT Format;
	public int ScanlineOrdering;
	public int Scaling;
}

[StructLayout(LayoutKind.Sequential)]
public struct DXGI_RGB { public float Red, Green, Blue; }

[StructLayout(LayoutKind.Sequential)]
public struct DXGI_FRAME_STATISTICS
{
	public uint PresentCount;
	public uint PresentRefreshCount;
	public uint SyncRefreshCount;
	/// <summary>
	/// With sequential layout, this 8-byte field aligns to offset 16, so 4 padding bytes follow the
	/// three uints and the struct is 32 bytes.
	/// </summary>
	public long SyncQPCTime;
	public long SyncGPUTime;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct DXGI_GAMMA_CONTROL_CAPABILITIES
{
	public int ScaleAndOffsetSupported;
	public float MaxConvertedValue;
	public float MinConvertedValue;
	public uint NumGammaControlPoints;
	/// <summary>
	/// The fixed buffer keeps all 1025 floats inline, so the struct is blittable; it is 16 + 1025 *
	/// 4 = 4116 bytes.
	/// </summary>
	public fixed float ControlPointPositions[1025];
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct DXGI_GAMMA_CONTROL
{
	public DXGI_RGB Scale;
	public DXGI_RGB Offset;
	/// <summary>
	/// The buffer holds 3075 floats inline, the same size as 1025 DXGI_RGB values after Scale and
	/// Offset.
	/// </summary>
	public fixed float GammaCurve[1025 * 3];
}

[StructLayout(LayoutKind.Sequential)]
public struct DXGI_SURFACE_DESC
{
	public uint Width, Height;
	public DXGI_FORMAT Format;
	public DXGI_SAMPLE_DESC SampleDesc;
}
