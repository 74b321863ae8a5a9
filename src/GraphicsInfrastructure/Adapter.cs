using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// An adapter object (sometimes called a “display subsystem”)  
	/// represents the display subsystem (which includes one or 
	/// more GPUs, DACs and video memory).
	/// </summary>
	/// <remarks>
	/// An adapter object (<see cref="Adapter"/>) represents the display subsystem (which includes one or more GPUs, DACs and video memory). 
	/// You can use an adapter object for tasks like allocating video memory, setting display modes, and checking hardware capabilities, which you accomplish without an app, via a Direct3D device object. 
	/// The adapter object has a fallback path for older Direct3D drivers that do not support Direct3D 10 and will report the adapter as being unable to support DXGI_FORMAT_R10G10B10A2_UNORM. 
	/// Note that a CheckInterface call from ID3D10Device (or one of its child objects) goes to DXGI, which calls into ID3D10Device.
	/// </remarks>
	public unsafe partial class Adapter : BaseObject
	{
        protected OutputCollection outputs;

        #region Constructor

		internal Adapter(IDXGIAdapter* pAdapter) : base((IDXGIObject*)pAdapter)
		{
		}

        #endregion

        #region Factory methods

        public OutputCollection Outputs
        {
            get
            {
                // Created on first use and cached; InternalDispose frees its cache.
                if (outputs == null) outputs = new OutputCollection(this);
                return outputs;
            }
        }

        #endregion

        /// <summary>
        /// Check to see if a device interface is supported.
        /// </summary>
        /// <param name="deviceType">The interface for which to check.</param>
        /// <returns>A version number; if the interface is not supported, the return value
        /// will be zero.</returns>
        public Version CheckInterface(Type deviceType)
        {
            if (deviceType == null) throw new ArgumentNullException();
            object[] attribs = deviceType.GetCustomAttributes(
                typeof(NativeInterfaceGuidAttribute),
                true);
            // Exactly one NativeInterfaceGuidAttribute is required, inherited ones included. Zero
            // or several of them throw.
            if (attribs.Length != 1) throw new ArgumentException();
            Guid guid = ((NativeInterfaceGuidAttribute)attribs[0]).Guid;
            return CheckInterface(guid);
        }

        /// <summary>
        /// Check to see if the device interface with the given guid is supported.
        /// </summary>
        internal Version CheckInterface(Guid guid)
        {
            _GUID iid;
            long version = 0;
            CopyGuid(guid, &iid);
            int hr = DXGIAdapter->CheckInterfaceSupport(&iid, &version);
            if (hr != unchecked((int)0x887A0004))
                NativeMethods.CheckResult(hr);
            // The 64-bit value is split into four 16-bit parts, highest first; for example,
            // 0x0007000000000001 becomes 7.0.0.1.
            return new Version((int)((version >> 48) & 0xFFFF), (int)((version >> 32) & 0xFFFF),
                (int)((version >> 16) & 0xFFFF), (int)(version & 0xFFFF));
        }

        internal static unsafe Adapter FindAdapter(IDXGIAdapter* pAdapter)
        {
            if (pAdapter == null) return null;

            // An existing wrapper is reused, so there is one Adapter per native pointer. A new one
            // is registered so that later lookups find it.
            Adapter obj = (Adapter)FindWrapper((IUnknown*)pAdapter);
            if (obj == null)
            {
                obj = new Adapter(pAdapter);
                obj.RegisterShadow();
            }
            return obj;
        }

		internal IDXGIAdapter* DXGIAdapter
		{
			get
			{
				return (IDXGIAdapter*)pUnknown;
			}
        }

        internal override void InternalDispose()
        {
            // The field is read once into a local, and its cache is freed before the base releases
            // the native object.
            OutputCollection obj = outputs;
            if (obj != null) obj.FreeCache();
            base.InternalDispose();
        }
    }
}
