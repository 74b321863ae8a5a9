// Native Direct3D 9 COM interfaces (d3d9.h): each is the vtable pointer, with one method per slot the
// library calls, through the slot index of the Windows SDK header order.
using System.Runtime.CompilerServices;

public unsafe struct IDirect3D9
{
	public void** lpVtbl;

	public uint GetAdapterCount()
	{
		return ((delegate* unmanaged<void*, uint>)lpVtbl[4])(Unsafe.AsPointer(ref this));
	}

	public uint GetAdapterModeCount(uint Adapter, int Format)
	{
		return ((delegate* unmanaged<void*, uint, int, uint>)lpVtbl[6])(Unsafe.AsPointer(ref this), Adapter, Format);
	}

	public int EnumAdapterModes(uint Adapter, int Format, uint Mode, _D3DDISPLAYMODE* pMode)
	{
		return ((delegate* unmanaged<void*, uint, int, uint, _D3DDISPLAYMODE*, int>)lpVtbl[7])(Unsafe.AsPointer(ref this), Adapter, Format, Mode, pMode);
	}

	public int GetDeviceCaps(uint Adapter, int DeviceType, _D3DCAPS9* pCaps)
	{
		return ((delegate* unmanaged<void*, uint, int, _D3DCAPS9*, int>)lpVtbl[14])(Unsafe.AsPointer(ref this), Adapter, DeviceType, pCaps);
	}

	public int CreateDevice(uint Adapter, int DeviceType, void* hFocusWindow, uint BehaviorFlags, _D3DPRESENT_PARAMETERS_* pPresentationParameters, IDirect3DDevice9** ppReturnedDeviceInterface)
	{
		return ((delegate* unmanaged<void*, uint, int, void*, uint, _D3DPRESENT_PARAMETERS_*, IDirect3DDevice9**, int>)lpVtbl[16])(Unsafe.AsPointer(ref this), Adapter, DeviceType, hFocusWindow, BehaviorFlags, pPresentationParameters, ppReturnedDeviceInterface);
	}
}

public unsafe struct IDirect3DDevice9
{
	public void** lpVtbl;

	public int GetTextureStageState(uint Stage, _D3DTEXTURESTAGESTATETYPE Type, uint* pValue)
	{
		return ((delegate* unmanaged<void*, uint, _D3DTEXTURESTAGESTATETYPE, uint*, int>)lpVtbl[66])(Unsafe.AsPointer(ref this), Stage, Type, pValue);
	}

	public int GetSamplerState(uint Sampler, _D3DSAMPLERSTATETYPE Type, uint* pValue)
	{
		return ((delegate* unmanaged<void*, uint, _D3DSAMPLERSTATETYPE, uint*, int>)lpVtbl[68])(Unsafe.AsPointer(ref this), Sampler, Type, pValue);
	}
}

public unsafe struct IDirect3DResource9 { public void** lpVtbl; }

public unsafe struct IDirect3DBaseTexture9 { public void** lpVtbl; }

public unsafe struct IDirect3DTexture9 { public void** lpVtbl; }

public unsafe struct IDirect3DCubeTexture9 { public void** lpVtbl; }

public unsafe struct IDirect3DVolumeTexture9 { public void** lpVtbl; }

public unsafe struct IDirect3DVolume9 { public void** lpVtbl; }

public unsafe struct IDirect3DSurface9 { public void** lpVtbl; }

public unsafe struct IDirect3DSwapChain9 { public void** lpVtbl; }

public unsafe struct IDirect3DVertexBuffer9 { public void** lpVtbl; }

public unsafe struct IDirect3DIndexBuffer9 { public void** lpVtbl; }

public unsafe struct IDirect3DVertexDeclaration9 { public void** lpVtbl; }

public unsafe struct IDirect3DVertexShader9 { public void** lpVtbl; }

public unsafe struct IDirect3DPixelShader9 { public void** lpVtbl; }

public unsafe struct IDirect3DQuery9 { public void** lpVtbl; }

public unsafe struct IDirect3DStateBlock9 { public void** lpVtbl; }

