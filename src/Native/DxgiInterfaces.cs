// Native DXGI COM interfaces (dxgi.h): each is the vtable pointer, with one method per slot the
// library calls, through the slot index of the Windows SDK header order.
using System.Runtime.CompilerServices;

/// <summary>
/// Its methods take slots 3 to 6, so the factory, adapter and output methods below begin at 7.
/// </summary>
public unsafe struct IDXGIObject
{
	public void** lpVtbl;

	public int SetPrivateDataInterface(_GUID* Name, IUnknown* pUnknown)
	{
		return ((delegate* unmanaged<void*, _GUID*, IUnknown*, int>)lpVtbl[4])(Unsafe.AsPointer(ref this), Name, pUnknown);
	}
}

public unsafe struct IDXGIFactory
{
	public void** lpVtbl;

	/// <summary>
	/// Adapter indices count from 0; a caller enumerates until the call returns a failure HRESULT,
	/// and each adapter returned is a new reference.
	/// </summary>
	public int EnumAdapters(uint Adapter, IDXGIAdapter** ppAdapter)
	{
		return ((delegate* unmanaged<void*, uint, IDXGIAdapter**, int>)lpVtbl[7])(Unsafe.AsPointer(ref this), Adapter, ppAdapter);
	}
}

public unsafe struct IDXGIAdapter
{
	public void** lpVtbl;

	/// <summary>
	/// Outputs are enumerated the same way, by index from 0 until a call fails.
	/// </summary>
	public int EnumOutputs(uint Output, IDXGIOutput** ppOutput)
	{
		return ((delegate* unmanaged<void*, uint, IDXGIOutput**, int>)lpVtbl[7])(Unsafe.AsPointer(ref this), Output, ppOutput);
	}

	/// <summary>
	/// Succeeds only when the adapter supports the interface the GUID names; *pUMDVersion then
	/// holds the user-mode driver version as a 64-bit value.
	/// </summary>
	public int CheckInterfaceSupport(_GUID* InterfaceName, long* pUMDVersion)
	{
		return ((delegate* unmanaged<void*, _GUID*, long*, int>)lpVtbl[9])(Unsafe.AsPointer(ref this), InterfaceName, pUMDVersion);
	}
}

public unsafe struct IDXGIOutput
{
	public void** lpVtbl;

	/// <summary>
	/// Called twice: first with pDesc null to learn the count in *pNumModes, then with an array of
	/// that many entries. *pNumModes is read and written, so on the second call it must hold the
	/// array length.
	/// </summary>
	public int GetDisplayModeList(DXGI_FORMAT EnumFormat, uint Flags, uint* pNumModes, DXGI_MODE_DESC* pDesc)
	{
		return ((delegate* unmanaged<void*, DXGI_FORMAT, uint, uint*, DXGI_MODE_DESC*, int>)lpVtbl[8])(Unsafe.AsPointer(ref this), EnumFormat, Flags, pNumModes, pDesc);
	}

	public int GetGammaControlCapabilities(DXGI_GAMMA_CONTROL_CAPABILITIES* pGammaCaps)
	{
		return ((delegate* unmanaged<void*, DXGI_GAMMA_CONTROL_CAPABILITIES*, int>)lpVtbl[13])(Unsafe.AsPointer(ref this), pGammaCaps);
	}

	public int SetGammaControl(DXGI_GAMMA_CONTROL* pArray)
	{
		return ((delegate* unmanaged<void*, DXGI_GAMMA_CONTROL*, int>)lpVtbl[14])(Unsafe.AsPointer(ref this), pArray);
	}

	/// <summary>
	/// The same method on IDXGISwapChain is slot 16; each struct keeps the numbering of its own
	/// native interface.
	/// </summary>
	public int GetFrameStatistics(DXGI_FRAME_STATISTICS* pStats)
	{
		return ((delegate* unmanaged<void*, DXGI_FRAME_STATISTICS*, int>)lpVtbl[18])(Unsafe.AsPointer(ref this), pStats);
	}
}

public unsafe struct IDXGIDeviceSubObject
{
	public void** lpVtbl;

	public int GetDevice(_GUID* riid, void** ppDevice)
	{
		return ((delegate* unmanaged<void*, _GUID*, void**, int>)lpVtbl[7])(Unsafe.AsPointer(ref this), riid, ppDevice);
	}
}

/// <summary>
/// GetSharedHandle at 8 follows IDXGIDeviceSubObject's GetDevice at 7.
/// </summary>
public unsafe struct IDXGIResource
{
	public void** lpVtbl;

	public int GetSharedHandle(void** pSharedHandle)
	{
		return ((delegate* unmanaged<void*, void**, int>)lpVtbl[8])(Unsafe.AsPointer(ref this), pSharedHandle);
	}

	public int GetUsage(uint* pUsage)
	{
		return ((delegate* unmanaged<void*, uint*, int>)lpVtbl[9])(Unsafe.AsPointer(ref this), pUsage);
	}

	public int SetEvictionPriority(uint EvictionPriority)
	{
		return ((delegate* unmanaged<void*, uint, int>)lpVtbl[10])(Unsafe.AsPointer(ref this), EvictionPriority);
	}

	public int GetEvictionPriority(uint* pEvictionPriority)
	{
		return ((delegate* unmanaged<void*, uint*, int>)lpVtbl[11])(Unsafe.AsPointer(ref this), pEvictionPriority);
	}
}

public unsafe struct IDXGISurface
{
	public void** lpVtbl;

	public int GetDesc(DXGI_SURFACE_DESC* pDesc)
	{
		return ((delegate* unmanaged<void*, DXGI_SURFACE_DESC*, int>)lpVtbl[8])(Unsafe.AsPointer(ref this), pDesc);
	}
}

public unsafe struct IDXGISwapChain
{
	public void** lpVtbl;

	/// <summary>
	/// riid names the interface wanted for back buffer number Buffer, and *ppSurface comes back as
	/// that interface.
	/// </summary>
	public int GetBuffer(uint Buffer, _GUID* riid, void** ppSurface)
	{
		return ((delegate* unmanaged<void*, uint, _GUID*, void**, int>)lpVtbl[9])(Unsafe.AsPointer(ref this), Buffer, riid, ppSurface);
	}

	public int GetFrameStatistics(DXGI_FRAME_STATISTICS* pStats)
	{
		return ((delegate* unmanaged<void*, DXGI_FRAME_STATISTICS*, int>)lpVtbl[16])(Unsafe.AsPointer(ref this), pStats);
	}
}

public unsafe struct IDXGIDevice
{
	public void** lpVtbl;

	public int GetAdapter(IDXGIAdapter** pAdapter)
	{
		return ((delegate* unmanaged<void*, IDXGIAdapter**, int>)lpVtbl[7])(Unsafe.AsPointer(ref this), pAdapter);
	}

	/// <summary>
	/// ppResources and pResidencyStatus are parallel arrays of NumResources entries each.
	/// </summary>
	public int QueryResourceResidency(IUnknown** ppResources, int* pResidencyStatus, uint NumResources)
	{
		return ((delegate* unmanaged<void*, IUnknown**, int*, uint, int>)lpVtbl[9])(Unsafe.AsPointer(ref this), ppResources, pResidencyStatus, NumResources);
	}

	public int SetGPUThreadPriority(int Priority)
	{
		return ((delegate* unmanaged<void*, int, int>)lpVtbl[10])(Unsafe.AsPointer(ref this), Priority);
	}

	public int GetGPUThreadPriority(int* pPriority)
	{
		return ((delegate* unmanaged<void*, int*, int>)lpVtbl[11])(Unsafe.AsPointer(ref this), pPriority);
	}
}

