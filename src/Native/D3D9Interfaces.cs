// Native Direct3D 9 COM interfaces (d3d9.h): each is the vtable pointer, with one method per slot the
// library calls, through the slot index of the Windows SDK header order.
using System.Runtime.CompilerServices;

/// <summary>
/// Slots 0 to 2 are IUnknown's; adapter indices passed to the methods below run from 0 to
/// GetAdapterCount() minus 1.
/// </summary>
public unsafe struct IDirect3D9
{
	public void** lpVtbl;

	public uint GetAdapterCount()
	{
		return ((delegate* unmanaged<void*, uint>)lpVtbl[4])(Unsafe.AsPointer(ref this));
	}

	/// <summary>
	/// Format is a D3DFORMAT value passed as int; the count holds for that adapter and format, and
	/// EnumAdapterModes takes Mode indices below it, so a count of 3 allows 0, 1 and 2.
	/// </summary>
	public uint GetAdapterModeCount(uint Adapter, int Format)
	{
		return ((delegate* unmanaged<void*, uint, int, uint>)lpVtbl[6])(Unsafe.AsPointer(ref this), Adapter, Format);
	}

	public int EnumAdapterModes(uint Adapter, int Format, uint Mode, _D3DDISPLAYMODE* pMode)
	{
		return ((delegate* unmanaged<void*, uint, int, uint, _D3DDISPLAYMODE*, int>)lpVtbl[7])(Unsafe.AsPointer(ref this), Adapter, Format, Mode, pMode);
	}

	/// <summary>
	/// pCaps receives the whole native caps structure, which is why _D3DCAPS9 is declared at its
	/// full size.
	/// </summary>
	public int GetDeviceCaps(uint Adapter, int DeviceType, _D3DCAPS9* pCaps)
	{
		return ((delegate* unmanaged<void*, uint, int, _D3DCAPS9*, int>)lpVtbl[14])(Unsafe.AsPointer(ref this), Adapter, DeviceType, pCaps);
	}

	/// <summary>
	/// hFocusWindow is a window handle as void*; on success *ppReturnedDeviceInterface holds a new
	/// device reference that the caller releases.
	/// </summary>
	public int CreateDevice(uint Adapter, int DeviceType, void* hFocusWindow, uint BehaviorFlags, _D3DPRESENT_PARAMETERS_* pPresentationParameters, IDirect3DDevice9** ppReturnedDeviceInterface)
	{
		return ((delegate* unmanaged<void*, uint, int, void*, uint, _D3DPRESENT_PARAMETERS_*, IDirect3DDevice9**, int>)lpVtbl[16])(Unsafe.AsPointer(ref this), Adapter, DeviceType, hFocusWindow, BehaviorFlags, pPresentationParameters, ppReturnedDeviceInterface);
	}
}

/// <summary>
/// Only the slots named here are called; the slots between them belong to other native methods, so
/// each index must stay as written.
/// </summary>
public unsafe struct IDirect3DDevice9
{
	public void** lpVtbl;

	public int UpdateSurface(IDirect3DSurface9* pSourceSurface, tagRECT* pSourceRect, IDirect3DSurface9* pDestinationSurface, tagPOINT* pDestPoint)
	{
		return ((delegate* unmanaged<void*, IDirect3DSurface9*, tagRECT*, IDirect3DSurface9*, tagPOINT*, int>)lpVtbl[30])(Unsafe.AsPointer(ref this), pSourceSurface, pSourceRect, pDestinationSurface, pDestPoint);
	}

	/// <summary>
	/// Filter is a D3DTEXTUREFILTERTYPE value passed as int.
	/// </summary>
	public int StretchRect(IDirect3DSurface9* pSourceSurface, tagRECT* pSourceRect, IDirect3DSurface9* pDestSurface, tagRECT* pDestRect, int Filter)
	{
		return ((delegate* unmanaged<void*, IDirect3DSurface9*, tagRECT*, IDirect3DSurface9*, tagRECT*, int, int>)lpVtbl[34])(Unsafe.AsPointer(ref this), pSourceSurface, pSourceRect, pDestSurface, pDestRect, Filter);
	}

	/// <summary>
	/// Type comes from _D3DTEXTURESTAGESTATETYPE, whose members carry the native numbers; the value
	/// lands in *pValue.
	/// </summary>
	public int GetTextureStageState(uint Stage, _D3DTEXTURESTAGESTATETYPE Type, uint* pValue)
	{
		return ((delegate* unmanaged<void*, uint, _D3DTEXTURESTAGESTATETYPE, uint*, int>)lpVtbl[66])(Unsafe.AsPointer(ref this), Stage, Type, pValue);
	}

	public int GetSamplerState(uint Sampler, _D3DSAMPLERSTATETYPE Type, uint* pValue)
	{
		return ((delegate* unmanaged<void*, uint, _D3DSAMPLERSTATETYPE, uint*, int>)lpVtbl[68])(Unsafe.AsPointer(ref this), Sampler, Type, pValue);
	}
}

/// <summary>
/// GetDevice at 3 and SetPrivateData at 4 follow IUnknown directly.
/// </summary>
public unsafe struct IDirect3DResource9
{
	public void** lpVtbl;

	public int GetDevice(IDirect3DDevice9** ppDevice)
	{
		return ((delegate* unmanaged<void*, IDirect3DDevice9**, int>)lpVtbl[3])(Unsafe.AsPointer(ref this), ppDevice);
	}

	/// <summary>
	/// SizeOfData is the byte count read from pData, and Flags pass native flag values.
	/// </summary>
	public int SetPrivateData(_GUID* refguid, void* pData, uint SizeOfData, uint Flags)
	{
		return ((delegate* unmanaged<void*, _GUID*, void*, uint, uint, int>)lpVtbl[4])(Unsafe.AsPointer(ref this), refguid, pData, SizeOfData, Flags);
	}
}

/// <summary>
/// GetLevelCount is at 13, past the inherited resource methods; levels are numbered from 0 to the
/// count minus 1.
/// </summary>
public unsafe struct IDirect3DBaseTexture9
{
	public void** lpVtbl;

	public uint GetLevelCount()
	{
		return ((delegate* unmanaged<void*, uint>)lpVtbl[13])(Unsafe.AsPointer(ref this));
	}
}

/// <summary>
/// GetSurfaceLevel, GetCubeMapSurface and GetVolumeLevel each use slot 18 of their own interface,
/// so a pointer must be cast to the struct matching its real type or slot 18 runs a different
/// method.
/// </summary>
public unsafe struct IDirect3DTexture9
{
	public void** lpVtbl;

	public int GetSurfaceLevel(uint Level, IDirect3DSurface9** ppSurfaceLevel)
	{
		return ((delegate* unmanaged<void*, uint, IDirect3DSurface9**, int>)lpVtbl[18])(Unsafe.AsPointer(ref this), Level, ppSurfaceLevel);
	}
}

public unsafe struct IDirect3DCubeTexture9
{
	public void** lpVtbl;

	/// <summary>
	/// FaceType is a D3DCUBEMAP_FACES value passed as int; Level counts from 0 as for the other
	/// textures.
	/// </summary>
	public int GetCubeMapSurface(int FaceType, uint Level, IDirect3DSurface9** ppCubeMapSurface)
	{
		return ((delegate* unmanaged<void*, int, uint, IDirect3DSurface9**, int>)lpVtbl[18])(Unsafe.AsPointer(ref this), FaceType, Level, ppCubeMapSurface);
	}
}

public unsafe struct IDirect3DVolumeTexture9
{
	public void** lpVtbl;

	public int GetVolumeLevel(uint Level, IDirect3DVolume9** ppVolumeLevel)
	{
		return ((delegate* unmanaged<void*, uint, IDirect3DVolume9**, int>)lpVtbl[18])(Unsafe.AsPointer(ref this), Level, ppVolumeLevel);
	}
}

public unsafe struct IDirect3DVolume9
{
	public void** lpVtbl;

	/// <summary>
	/// SetPrivateData is at slot 4 here, as in IDirect3DResource9.
	/// </summary>
	public int SetPrivateData(_GUID* refguid, void* pData, uint SizeOfData, uint Flags)
	{
		return ((delegate* unmanaged<void*, _GUID*, void*, uint, uint, int>)lpVtbl[4])(Unsafe.AsPointer(ref this), refguid, pData, SizeOfData, Flags);
	}
}

public unsafe struct IDirect3DSurface9 { public void** lpVtbl; }

/// <summary>
/// GetBackBuffer is at 5 and GetPresentParameters at 9; iBackBuffer counts from 0, and Type is a
/// D3DBACKBUFFER_TYPE value passed as int.
/// </summary>
public unsafe struct IDirect3DSwapChain9
{
	public void** lpVtbl;

	public int GetBackBuffer(uint iBackBuffer, int Type, IDirect3DSurface9** ppBackBuffer)
	{
		return ((delegate* unmanaged<void*, uint, int, IDirect3DSurface9**, int>)lpVtbl[5])(Unsafe.AsPointer(ref this), iBackBuffer, Type, ppBackBuffer);
	}

	public int GetPresentParameters(_D3DPRESENT_PARAMETERS_* pPresentationParameters)
	{
		return ((delegate* unmanaged<void*, _D3DPRESENT_PARAMETERS_*, int>)lpVtbl[9])(Unsafe.AsPointer(ref this), pPresentationParameters);
	}
}

public unsafe struct IDirect3DVertexBuffer9 { public void** lpVtbl; }

public unsafe struct IDirect3DIndexBuffer9 { public void** lpVtbl; }

public unsafe struct IDirect3DVertexDeclaration9 { public void** lpVtbl; }

public unsafe struct IDirect3DVertexShader9 { public void** lpVtbl; }

public unsafe struct IDirect3DPixelShader9 { public void** lpVtbl; }

public unsafe struct IDirect3DQuery9 { public void** lpVtbl; }

public unsafe struct IDirect3DStateBlock9 { public void** lpVtbl; }

