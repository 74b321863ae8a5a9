// Native D3DX math types (d3dx9math.h / d3dx10math.h layouts) that NativeMethods' imports and helpers name.
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout keeps fields in declared order, so a pointer to each struct matches the native
/// D3DX layout; this one is two floats, 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct D3DXVECTOR2 { public float x, y; }

[StructLayout(LayoutKind.Sequential)]
public struct D3DXVECTOR3 { public float x, y, z; }

[StructLayout(LayoutKind.Sequential)]
public struct D3DXVECTOR4 { public float x, y, z, w; }

[StructLayout(LayoutKind.Sequential)]
public struct D3DXQUATERNION { public float x, y, z, w; }

[StructLayout(LayoutKind.Sequential)]
public struct D3DXPLANE { public float a, b, c, d; }

[StructLayout(LayoutKind.Sequential)]
public struct D3DXCOLOR { public float r, g, b, a; }

/// <summary>
/// The fixed buffer holds 16 floats inline, 64 bytes, instead of an array reference, which is why
/// the struct must be unsafe.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct D3DXMATRIX { public fixed float m[16]; }

[StructLayout(LayoutKind.Sequential)]
public struct D3DXFLOAT16 { public ushort value; }
