using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// An IDXGIFactory interface implements methods for generating DXGI objects. 
	/// </summary>
	/// <remarks>
	/// An IDXGIFactory interface implements methods for generating DXGI objects. 
	/// IDXGIFactory inherits from IDXGIObject.
	/// 
	/// You can call IDXGIFactory::EnumAdapters several times within an iterative loop that terminates by satisfying conditional criteria or when the method returns DXGI_ERROR_NOT_FOUND. 
	/// For an example, see How To: Enumerate Adapters. If an app retains references to enumerated adapters after it terminates its enumeration, the app must release those references before it calls IDXGIFactory::Release. 
	/// Otherwise, IDXGIFactory::Release fails and generates a debug message that warns of outstanding references on your enumerated adapters.
	/// </remarks>
    public unsafe class Factory : BaseObject
    {
        internal AdapterCollection adapters;

        internal Factory(IDXGIFactory* pFactory)
            : base((IDXGIObject*)pFactory)
        {
        }

        /// <summary>
        /// The native factory call uses this interface ID to choose which interface it returns. It
        /// must match the IDXGIFactory pointer type that this class casts pUnknown to.
        /// </summary>
        private static readonly System.Guid IID_IDXGIFactory = new System.Guid("7b7166ec-21c7-44ae-b21a-c9ae321ae369");

        /// <summary>
        /// Creates a DXGI factory.
        /// </summary>
        public Factory() : base((IDXGIObject*)null)
        {
            _GUID iid;
            IDXGIFactory* pFactory = null;
            // The native call takes a _GUID pointer, so the managed Guid is copied into a local
            // struct first.
            CopyGuid(IID_IDXGIFactory, &iid);
            int hr = NativeMethods.CreateDXGIFactory(&iid, (void**)&pFactory);
            // If CheckResult throws, pUnknown keeps the null it got from the base constructor and
            // RegisterShadow is never reached.
            NativeMethods.CheckResult(hr);
            pUnknown = (IUnknown*)pFactory;
            // This runs only after pUnknown holds the new factory.
            RegisterShadow();
        }

        private void FreeAdapters()
        {
            // The field is null until Adapters is first read, and then there is nothing to free.
            AdapterCollection obj = adapters;
            if (obj != null) obj.FreeCache();
        }

        /// <summary>
        /// Gets the adapters that are available with this instance.
        /// </summary>
        public AdapterCollection Adapters
        {
            get
            {
                // The collection is created on first read and reused after that.
                if (adapters == null) adapters = new AdapterCollection(this);
                return adapters;
            }
        }

        internal IDXGIFactory* DXGIFactory
        {
            get
            {
                return (IDXGIFactory*)pUnknown;
            }
        }

        protected override void Dispose( 
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            try
            {
                // Adapters are freed only on an explicit dispose, not from the finalizer path.
                if (disposing)
                {
                    this.FreeAdapters();
                }
            }
            finally
            {
                // This sits in finally, so the base releases its pointer even if freeing the
                // adapters throws.
                base.Dispose(disposing);
            }
        }
    }
}
