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

    [NativeInterfaceGuid("9B7E4C04-342C-4106-A19F-4F2704F689F0")]
    public unsafe partial class Texture2D : Texture, ISurface
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10Texture2D"/> object.
        /// </summary>
        ///
        /// <param name="pTexture2D">
        /// A pointer to a <see cref="ID3D10Texture2D"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal Texture2D(ID3D10Texture2D *pTexture2D) :
		    base((ID3D10Resource*)pTexture2D)
	    {
	    }

        /// <summary>
        /// Loads a 2D texture from a file. If loading throws, the partly built wrapper is disposed
        /// before the exception leaves the constructor.
        /// </summary>
        public Texture2D(Device device, ThreadPump pump, String filename)
	    {
		    bool success = false;
		    try 
		    {
			    CreateInternalFromFile(device, filename, 0, pump);
			    success = true;
		    }
		    finally
		    {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
	    }

        public void ComputeNormalMap(Texture2D source, NormalMapFlags flags, ChannelFlags channel, float amplitude)
        {
	        int hr;
            // This texture receives the normal map computed from source. A null source throws when
            // source.pUnknown is read.
            ID3D10Texture2D *pDest = (ID3D10Texture2D*)pUnknown;
            hr = NativeMethods.D3DX10ComputeNormalMap((ID3D10Texture2D*)source.pUnknown, (uint)flags, (uint)channel, amplitude, pDest);
	        // Any non-zero hr throws.
	        if (hr != 0)
	        {
                throw(NativeMethods.GenerateException(hr));
	        }
        }

        public override int Rank
        {
            get {
                return 2;
            }
        }

        /// <summary>
        /// Read the <see cref="ID3D10Texture2D"/> object pointer.
        /// </summary>
        protected ID3D10Texture2D *D3D10Texture2D
        {
            get 
            {
                return (ID3D10Texture2D*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        protected static Texture2D FindTexture2D(ID3D10Texture2D *pTexture2D)
        {
            // The wrapper already registered for this pointer is reused, so one native texture
            // maps to one managed object.
            Texture2D newObject = 
                (Texture2D)FindWrapper((IUnknown*)pTexture2D);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new Texture2D(pTexture2D);
                newObject.RegisterShadow();
            }
            return newObject;
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance
        /// using a type erasure (COM pointer) and native interface.
        /// </summary>
        protected static Texture2D FromNative(System.IntPtr pTexture)
        {
            Texture2D newObject;
            // pTexture is an untyped COM pointer taken to be an ID3D10Texture2D. An existing
            // wrapper for it is returned before a new one is made.
            ID3D10Texture2D *pNativeTexture = (ID3D10Texture2D*)pTexture.ToPointer();
            newObject = 
                (Texture2D)FindWrapper((IUnknown*)pNativeTexture);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new Texture2D(pNativeTexture);
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
/* namespace */
