namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// IDXGIDeviceSubObject is an interface that implementes methods for accessing the parent device of an object. 
	/// It inherits from IDXGIObject.
	/// </summary>
	public unsafe partial class DeviceSubObject : BaseObject, IDeviceSubObject
    {
        #region Properties

        /// <summary>
        /// Gets the device subobject that is associated with this subobject.
        /// </summary>
        public virtual IDevice Device
        {
            // Every read queries the native object again; nothing is cached.
            get { return GetDevice((IDXGIDeviceSubObject*)pUnknown); }
        }

        #endregion

        #region Constructors

        internal DeviceSubObject(IDXGIDeviceSubObject* pDeviceSubObject) : base((IDXGIObject*)pDeviceSubObject) { }

        #endregion

        private static readonly System.Guid IID_IDXGIDeviceSubObject = new System.Guid("3d3e0379-f9de-4d58-bb6c-18d62992f1a6");

        /// <summary>
        /// Gets the Direct3D 10 device of a native device subobject (IDXGIDeviceSubObject::GetDevice).
        /// </summary>
        internal static IDevice GetDevice(void* pObject)
        {
            _GUID iid;
            IDXGIDeviceSubObject* pSubObject = null;
            ID3D10Device* pDevice = null;
            CopyGuid(IID_IDXGIDeviceSubObject, &iid);
            // The sub-object interface is obtained outside the try, and the finally releases it on
            // every path after this point.
            int hr = ((IUnknown*)pObject)->QueryInterface(&iid, (void**)&pSubObject);
            NativeMethods.CheckResult(hr);
            try
            {
                // iid is reused, now holding the ID of the Direct3D 10 device interface.
                NativeInterfaceGuidAttribute.GetUnmanagedGuidForType(typeof(DirectX.Direct3D10.Device), &iid);
                hr = pSubObject->GetDevice(&iid, (void**)&pDevice);
                NativeMethods.CheckResult(hr);
                DirectX.Direct3D10.Device device = DirectX.Direct3D10.Device.FindDevice(pDevice);
                ((IUnknown*)pDevice)->Release();
                return device;
            }
            finally
            {
                ((IUnknown*)pSubObject)->Release();
            }
        }

        internal IDXGIDeviceSubObject* DXGIDeviceSubObject
		{
			get
			{
				return (IDXGIDeviceSubObject*)pUnknown;
			}
		}
    }
}
