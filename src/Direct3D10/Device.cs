/*
 * Wraps a native Direct3D 10 device, which is either found from a native pointer through
 * FindDevice or created as a hardware device through D3D10CreateDevice. In both cases Init then
 * builds one wrapper per pipeline stage, each given this device. The DXGI-level members pass the
 * same native pointer to the GraphicsInfrastructure.Device helpers, and disposal handles the
 * multithread wrapper before handing off to the base class.
 */
using System;
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
	[NativeInterfaceGuid("9B7E4C0F-342C-4106-A19F-4F2704F689F0")]
	public class Device : DirectXObject, IDevice
	{
		protected InputAssemblerStage inputAssembler;
		protected OutputMergerStage outputMerger;
		protected RasterizerStateStage rasterizerState;
		protected StreamOutStage streamOut;
		protected GeometryShaderStage geometryShader;
		protected PixelShaderStage pixelShader;
		protected VertexShaderStage vertexShader;

		protected DeviceMultithread multithread;
		protected DeviceDebug debug;
		protected DeviceSwitchToReference switchToReference;

		protected FormatSupportCollection formatSupport;

		internal unsafe Device(ID3D10Device *pDevice) : base((IUnknown *)pDevice)
		{
			// The success flag lets the finally block dispose the half-built object when Init
			// throws, without catching and rethrowing the exception.
			bool success = false;
			try
			{
				Init();
				success = true;
			}
			finally
			{
				if(!success)
					Dispose(true);
			}
		}

		/// <summary>
		/// Creates a Direct3D 10 hardware device on the adapter (null: the default adapter).
		/// </summary>
		public unsafe Device(Adapter adapter) : base(null)
		{
			// base(null) leaves pUnknown unset, and the created pointer is assigned to it only
			// after CheckResult returns.
			ID3D10Device *pDevice = null;
			// A null adapter is passed on as a null native adapter.
			IDXGIAdapter *pAdapter = (adapter != null) ? adapter.DXGIAdapter : null;
			int hr = NativeMethods.D3D10CreateDevice(pAdapter, D3D10_DRIVER_TYPE.D3D10_DRIVER_TYPE_HARDWARE, null, 0, 29, &pDevice);
			NativeMethods.CheckResult(hr);
			pUnknown = (IUnknown *)pDevice;
			// Registration and Init both work on pUnknown, so they come after it is assigned.
			RegisterShadow();
			Init();
		}

		/// <summary>
		/// Hands the watchdog to the native device, which holds it as private data.
		/// </summary>
		protected override unsafe void SetWatchDog(WatchDog *pDog)
		{
			_GUID name;
			// The GUID is copied into a local so that its address can be passed to the native
			// call.
			CopyGuid(WatchDogGuid, &name);
			int hr = D3D10Device->SetPrivateDataInterface(&name, (IUnknown *)pDog);
			NativeMethods.CheckResult(hr);
		}

		public FormatSupportCollection FormatSupport
		{
			get
			{
				// The format support collection is created on first use and then kept. The next
				// two properties build a new object on every read.
				if(formatSupport == null)
				{
					formatSupport = new FormatSupportCollection(this);
				}
				return formatSupport;
			}
		}

		public MultisampleFormatCollection MultisampleQualities
		{
			get
			{
				return new MultisampleFormatCollection(this);
			}
		}

		public DeviceCounterInfo CounterInfos
		{
			get
			{
				return new DeviceCounterInfo(this);
			}
		}

		public InputAssemblerStage InputAssembler
		{
			get { return inputAssembler; }
		}

		public OutputMergerStage OutputMerger
		{
			get { return outputMerger; }
		}

		public RasterizerStateStage Rasterizer
		{
			get { return rasterizerState; }
		}

		public StreamOutStage StreamOut
		{
			get { return streamOut; }
		}

		public GeometryShaderStage GeometryShader
		{
			get { return geometryShader; }
		}

		public PixelShaderStage PixelShader
		{
			get { return pixelShader; }
		}

		public VertexShaderStage VertexShader
		{
			get { return vertexShader; }
		}

		public unsafe int DriverLevel
		{
			get { return (int)NativeMethods.D3DX10GetDriverLevel(D3D10Device); }
		}

		public unsafe void UnsetAllDeviceObjects()
		{
			NativeMethods.D3DX10UnsetAllDeviceObjects(D3D10Device);
		}

		#region IDevice Members

		public virtual unsafe Adapter Adapter
		{
			// The IDevice members keep no state of their own. Each one passes this device's native
			// pointer to a static GraphicsInfrastructure.Device helper.
			get	{ return DirectX.GraphicsInfrastructure.Device.GetAdapter(pUnknown); }
		}

		public virtual unsafe int GPUThreadPriority
		{
			get	{ return DirectX.GraphicsInfrastructure.Device.GetGPUThreadPriority(pUnknown); }
			set	{ DirectX.GraphicsInfrastructure.Device.SetGPUThreadPriority(pUnknown, value); }
		}

		public virtual unsafe Residency[] QueryResourceResidency(DirectXObject[] resources)
		{
			return DirectX.GraphicsInfrastructure.Device.QueryResourceResidency(pUnknown, resources);
		}

		public virtual unsafe Residency QueryResourceResidency(DirectXObject resource)
		{
			return DirectX.GraphicsInfrastructure.Device.QueryResourceResidency(pUnknown, resource);
		}
		#endregion

		internal unsafe ID3D10Device *D3D10Device
		{
			get { return (ID3D10Device *)pUnknown; }
		}

		internal static unsafe Device FindDevice(ID3D10Device *pDevice)
		{
			// A wrapper already known for the pointer is reused. Only when there is none is a new
			// one made and registered, because the internal constructor does not register itself.
			Device newObject = (Device)FindWrapper((IUnknown *)pDevice);

			if (newObject == null)
			{
				newObject = new Device(pDevice);
				newObject.RegisterShadow();
			}

			return newObject;
		}

		protected void Init()
		{
			inputAssembler = new InputAssemblerStage(this);
			outputMerger = new OutputMergerStage(this);
			rasterizerState = new RasterizerStateStage(this);
			streamOut = new StreamOutStage(this);
			geometryShader = new GeometryShaderStage(this);
			pixelShader = new PixelShaderStage(this);
			vertexShader = new VertexShaderStage(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					// The multithread wrapper is disposed and cleared first. base.Dispose(true)
					// sits in the finally block, so it still runs if that disposal throws.
					if (multithread != null)
					{
						((IDisposable)multithread).Dispose();
						multithread = null;
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
