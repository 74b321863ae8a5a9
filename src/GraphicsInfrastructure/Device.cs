namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// IDXGIDevice represents a display device (which is typically implemented as a video card). 
	/// It expresses the resources that you need for creating swap chains. 
	/// IDXGIDevice inherits from IDXGIObject.
	/// </summary>
	/// <remarks>
	/// IDXGIDevice represents a display device (which is typically implemented as a video card). It expresses the resources that you need for creating swap chains. Retrieve an IDXGIDevice interface for a device (e.g. ID3D10Device) by calling the QueryInterface method. The device that you use to create the swap chain must expose the IDXGIDevice interface, but does not need to expose other Direct3D device interfaces. DXGI takes the only device that you pass it and keeps it around as both a Direct3D device and a DXGI device. The idea here is that some apps only use a device for Direct2D, for example, and do not need to use the Direct3D device without referring to it via the DXGI interface. This is why D3DX needs to hold onto the original device (the one it created) instead of querying it out of DXGI (that would not work [expose an interface that does not exist] in this Direct2D hypothetical case). IDXGIDevice inherits from IDXGIObject.
    /// </remarks>
	internal class Device
	{
		public Device()
		{
		}

		/// <summary>
		/// The interface ID passed to QueryInterface to reach a device's IDXGIDevice.
		/// </summary>
		internal static readonly System.Guid IID_IDXGIDevice = new System.Guid("54ec77fa-1377-44e6-8c32-88fd5f44c84c");

		// The IDXGIDevice interface of a device (AddRef'd).
		internal static unsafe IDXGIDevice* GetDXGIDevice(IUnknown* pDevice)
		{
			_GUID iid;
			IDXGIDevice* pDXGIDevice = null;
			DirectXObject.CopyGuid(IID_IDXGIDevice, &iid);
			// A successful QueryInterface adds a reference, so every caller below releases it in a
			// finally block. A device without the interface throws here.
			int hr = pDevice->QueryInterface(&iid, (void**)&pDXGIDevice);
			NativeMethods.CheckResult(hr);
			return pDXGIDevice;
		}

		/// <summary>Gets the adapter of a device.</summary>
		internal static unsafe Adapter GetAdapter(IUnknown* pDevice)
		{
			// This is fetched before the try, so if it throws there is nothing to release.
			IDXGIDevice* pDXGIDevice = GetDXGIDevice(pDevice);
			try
			{
				IDXGIAdapter* pAdapter = null;
				int hr = pDXGIDevice->GetAdapter(&pAdapter);
				NativeMethods.CheckResult(hr);
				Adapter adapter = Adapter.FindAdapter(pAdapter);
				((IUnknown*)pAdapter)->Release();
				return adapter;
			}
			finally
			{
				((IUnknown*)pDXGIDevice)->Release();
			}
		}

		/// <summary>Gets the GPU thread priority of a device.</summary>
		internal static unsafe int GetGPUThreadPriority(IUnknown* pDevice)
		{
			IDXGIDevice* pDXGIDevice = GetDXGIDevice(pDevice);
			try
			{
				int priority;
				int hr = pDXGIDevice->GetGPUThreadPriority(&priority);
				NativeMethods.CheckResult(hr);
				return priority;
			}
			finally
			{
				((IUnknown*)pDXGIDevice)->Release();
			}
		}

		/// <summary>Sets the GPU thread priority of a device (-7 to 7).</summary>
		internal static unsafe void SetGPUThreadPriority(IUnknown* pDevice, int priority)
		{
			IDXGIDevice* pDXGIDevice = GetDXGIDevice(pDevice);
			try
			{
				int hr = pDXGIDevice->SetGPUThreadPriority(priority);
				NativeMethods.CheckResult(hr);
			}
			finally
			{
				((IUnknown*)pDXGIDevice)->Release();
			}
		}

		/// <summary>Gets the residency of each resource on a device.</summary>
		internal static unsafe Residency[] QueryResourceResidency(IUnknown* pDevice, DirectXObject[] resources)
		{
			IDXGIDevice* pDXGIDevice = GetDXGIDevice(pDevice);
			try
			{
				// The pointer array runs parallel to resources, so the status at i belongs to
				// resources[i]. A null element throws before the native call.
				IUnknown*[] pResources = new IUnknown*[resources.Length];
				for (int i = 0; i < resources.Length; i++)
					pResources[i] = resources[i].NativeObject;
				int[] status = new int[resources.Length];
				fixed (IUnknown** ppResources = pResources)
				fixed (int* pStatus = status)
				{
					int hr = pDXGIDevice->QueryResourceResidency(ppResources, pStatus, (uint)resources.Length);
					NativeMethods.CheckResult(hr);
				}
				Residency[] residency = new Residency[status.Length];
				for (int i = 0; i < status.Length; i++)
					residency[i] = (Residency)status[i];
				return residency;
			}
			finally
			{
				((IUnknown*)pDXGIDevice)->Release();
			}
		}

		/// <summary>Gets the residency of one resource on a device.</summary>
		internal static unsafe Residency QueryResourceResidency(IUnknown* pDevice, DirectXObject resource)
		{
			// Wraps the single resource in a one-element array and returns its only status.
			return QueryResourceResidency(pDevice, new DirectXObject[] { resource })[0];
		}
	}
}
