/*
 * Wraps a DXGI surface and reads its size, format and sampling from a fresh native descriptor on
 * each property access. Resource holds static helpers that take any resource pointer and query its
 * resource interface. Each makes one native call, then releases the reference the query added in a
 * finally block, and returns a plain value.
 */
namespace DirectX.GraphicsInfrastructure
{
	/// <summary> Surface</summary>
	public class Surface : DeviceSubObject, ISurface
	{				
		// unmanaged------------------------------------------------------------
		internal unsafe Surface ( IDXGISurface * pDXGISurface) : base( (IDXGIDeviceSubObject *) pDXGISurface)
		{}
		internal unsafe IDXGISurface *				DXGISurface
		{
			get { return (IDXGISurface *) this.pUnknown; }
		}

		/// <summary>
		/// Each access makes a native call whose result goes to CheckResult; reading Width and then
		/// Height calls GetDesc twice.
		/// </summary>
		private unsafe DXGI_SURFACE_DESC			Desc
		{
			get
			{
				DXGI_SURFACE_DESC desc;
				int hr = DXGISurface->GetDesc(&desc);
				NativeMethods.CheckResult(hr);
				return desc;
			}
		}

		public int									Width	{ get { return (int)Desc.Width; } }
		public int									Height	{ get { return (int)Desc.Height; } }
		public Format								Format	{ get { return (Format)Desc.Format; } }
		public unsafe MultiSample					Samples
		{
			// The descriptor is copied to a local so that its sample part has an address to read
			// from.
			get { DXGI_SURFACE_DESC desc = Desc; return new MultiSample(&desc.SampleDesc); }
		}
	}

	internal class Resource
	{
		
		/// <summary>
		/// Interface id passed to QueryInterface.
		/// </summary>
		private static readonly System.Guid IID_IDXGIResource = new System.Guid("035f3ab4-482e-4e50-b41f-8a7f8bd8960b");

		// The IDXGIResource interface of a resource (AddRef'd).
		private static unsafe IDXGIResource*	GetDXGIResource( IUnknown* pResource )
		{
			_GUID iid;
			IDXGIResource* pDXGIResource = null;
			DirectXObject.CopyGuid(IID_IDXGIResource, &iid);
			// The returned interface carries a reference that each caller releases.
			int hr = pResource->QueryInterface(&iid, (void**)&pDXGIResource);
			NativeMethods.CheckResult(hr);
			return pDXGIResource;
		}

		/// <summary> The handle other devices open a shared resource with.</summary>
		internal static unsafe ShareHandle		GetSharedHandle( IUnknown* pResource )
		{
			IDXGIResource* pDXGIResource = GetDXGIResource(pResource);
			try
			{
				void* handle = null;
				int hr = pDXGIResource->GetSharedHandle(&handle);
				NativeMethods.CheckResult(hr);
				return new ShareHandle(new System.IntPtr(handle));
			}
			finally { ((IUnknown*)pDXGIResource)->Release(); }
		}

		/// <summary> How the resource is used (DXGI usage).</summary>
		internal static unsafe Usage			GetUsage( IUnknown* pResource )
		{
			IDXGIResource* pDXGIResource = GetDXGIResource(pResource);
			try
			{
				uint usage;
				int hr = pDXGIResource->GetUsage(&usage);
				NativeMethods.CheckResult(hr);
				return (Usage)usage;
			}
			finally { ((IUnknown*)pDXGIResource)->Release(); }
		}

		/// <summary> Where the resource lives now, asked of its device.</summary>
		internal static unsafe Residency		GetResidency( IUnknown* pResource )
		{
			IDXGIResource* pDXGIResource = GetDXGIResource(pResource);
			IDXGIDevice* pDevice = null;
			try
			{
				_GUID iid;
				DirectXObject.CopyGuid(Device.IID_IDXGIDevice, &iid);
				int hr = ((IDXGIDeviceSubObject*)pDXGIResource)->GetDevice(&iid, (void**)&pDevice);
				NativeMethods.CheckResult(hr);
				int status;
				// The residency query takes an array of resources; the address of the parameter
				// serves as an array of one, and one status is written back.
				hr = pDevice->QueryResourceResidency(&pResource, &status, 1);
				NativeMethods.CheckResult(hr);
				return (Residency)status;
			}
			finally
			{
				// pDevice stays null if GetDevice failed, so it is released only when it was
				// obtained.
				if ( pDevice != null ) ((IUnknown*)pDevice)->Release();
				((IUnknown*)pDXGIResource)->Release();
			}
		}
	}
}
