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
            get { return GetDevice((IDXGIDeviceSubObject*)pUnknown); }
        }

        #endregion

        #region Constructors

        internal DeviceSubObject(IDXGIDeviceSubObject* pDeviceSubObject) : base((IDXGIObject*)pDeviceSubObject) { }

        #endregion

        internal IDXGIDeviceSubObject* DXGIDeviceSubObject
		{
			get
			{
				return (IDXGIDeviceSubObject*)pUnknown;
			}
		}
    }
}
