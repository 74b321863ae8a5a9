namespace DirectX.Direct3D10
{
    using System;
    using System.Security;
    using DirectX;
    using DirectX.GraphicsInfrastructure;

    #region Validation
    #endregion

    #pragma warning disable 108      // new keyword hiding
    #pragma warning disable 3001     // CLSCompliant
    #pragma warning disable 3002     // CLSCompliant

    public unsafe partial class ShaderResourceView : View
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10ShaderResourceView"/> object.
        /// </summary>
        ///
        /// <param name="pShaderResourceView">
        /// A pointer to a <see cref="ID3D10ShaderResourceView"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal ShaderResourceView(
            ID3D10ShaderResourceView *pShaderResourceView) :
		    base((ID3D10View*)pShaderResourceView)
	    {
	    }

        /// <summary>
        /// If loading fails, the base is disposed before the exception leaves the constructor.
        /// </summary>
        public ShaderResourceView(Device device, String filename, ThreadPump pump)
        {
	        bool success = false;
	        try 
	        {
                // A null pump passes a null native pump.
                ID3DX10ThreadPump* pPump = (((pump)==(null))?(null):pump.D3D10ThreadPump);
                InternalFromFile(device, filename, 0, pPump);
		        success = true;
	        }
	        finally 
	        {
                if (!success)
                {
                    // Cleans up the partly built wrapper when InternalFromFile threw.
                    base.Dispose(true);
                }
            }
        }
        
        public ShaderResourceView(Device device, String filename)
        {
            bool	success = false;
            try
            {
                // No pump: the load runs without a thread pump.
                InternalFromFile(device, filename, 0, null);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // Cleans up the partly built wrapper when InternalFromFile threw.
                    base.Dispose(true);
                }
            }
        }

        // Loads a texture file into a new shader-resource view held by this wrapper.
        internal void InternalFromFile(Device device, String filename, int pLoadInfo, ID3DX10ThreadPump* pPump)
        {
            ID3D10ShaderResourceView* pView = null;
            IntPtr name = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(filename);
            int hr;
            try
            {
                // pLoadInfo is cast straight to a pointer, so 0 passes no load info.
                hr = NativeMethods.D3DX10CreateShaderResourceViewFromFileW(device.D3D10Device, (char*)name.ToPointer(), (D3DX10_IMAGE_LOAD_INFO*)(nint)pLoadInfo, pPump, &pView, null);
            }
            finally
            {
                // The name is freed before the result is checked, so it is freed on failure too.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(name);
            }
            NativeMethods.CheckResult(hr);
            // pUnknown is set and registered only after CheckResult succeeds.
            pUnknown = (IUnknown*)pView;
            RegisterShadow();
        }

        /// <summary>
        /// Read the <see cref="ID3D10ShaderResourceView"/> object pointer.
        /// </summary>
        internal ID3D10ShaderResourceView *D3D10ShaderResourceView
        {
            get 
            {
                return (ID3D10ShaderResourceView*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        internal static ShaderResourceView FindShaderResourceView(ID3D10ShaderResourceView *pShaderResourceView)
        {
            // Reuses the wrapper that FindWrapper yields for this view, if any.
            ShaderResourceView newObject = 
                (ShaderResourceView)FindWrapper((IUnknown*)pShaderResourceView);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new ShaderResourceView(pShaderResourceView);
                // Only a newly created wrapper is registered.
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
/* namespace */
