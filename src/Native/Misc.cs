// Native Windows and C++/CLI helper types that NativeMethods and the wrappers name.
// Types that only travel as a pointer are empty.
using System.Runtime.InteropServices;

/// <summary>
/// 16 bytes in all. IsEqualGUID and NativeInterfaceGuidAttribute.GetUnmanagedGUID read and write
/// exactly that many.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _GUID
{
	public uint Data1;
	public ushort Data2;
	public ushort Data3;
	public fixed byte Data4[8];
}

[StructLayout(LayoutKind.Sequential)]
public struct tagRECT { public int left, top, right, bottom; }

[StructLayout(LayoutKind.Sequential)]
public struct tagPOINT { public int x, y; }

public struct HINSTANCE__ { }
public struct _EXCEPTION_POINTERS { }
public struct tagVARIANT { }
public struct _variant_t { }
public struct _bstr_t { public struct Data_t { } }

// Holders of a single native pointer or GC handle (C++/CLI smart-pointer and gcroot classes).
public struct IDXGIDevicePtr { }
/// <summary>
/// Declared empty, yet NativeMethods reads and writes an int at byte 0 of each. Use them only
/// through pointers to native storage large enough for that.
/// </summary>
public struct IDXGIDeviceSubObjectPtr { }
public struct IDXGIResourcePtr { }
public struct ID3D10DevicePtr { }
public struct ThreadPumpObjectHandle { }
public struct LocalDataStoreSlotHandle { }

/// <summary>
/// A native block that a wrapped object holds as private data: a vtable whose AddRef and
/// Release are NativeMethods.WatchDogAddRef/WatchDogRelease, then the object's IUnknown pointer.
/// </summary>
public unsafe struct WatchDog
{
	/// <summary>
	/// Order matters: WatchDogRelease reads pUnknown, which must follow the vtable pointer.
	/// </summary>
	public void** lpVtbl;
	public IUnknown* pUnknown;
}

/// <summary>The native macro list built from a shader's defines dictionary.</summary>
public unsafe struct ShaderMacro
{
	public _D3D10_SHADER_MACRO* pMacros;
}
