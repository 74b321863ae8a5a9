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

    public unsafe partial class Texture3D : Texture
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10Texture3D"/> object.
        /// </summary>
        ///
        /// <param name="pTexture3D">
        /// A pointer to a <see cref="ID3D10Texture3D"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal Texture3D(ID3D10Texture3D *pTexture3D) :
		    base((ID3D10Resource*)pTexture3D)
	    {
	    }

        /// <summary>
        /// Loads a 3D texture from a file. On failure the partly built wrapper is disposed and the
        /// exception passes on.
        /// </summary>
        public Texture3D(Device device, ThreadPump pump, String filename)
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

        public override int ArraySize {
            get {
                // A volume texture is never an array, so this is fixed at 1 rather than read from
                // the desc.
                return 1;
            }
        }

        public override int Rank
        {
            get {
                return 3;
            }
        }

        /// <summary>
        /// Read the <see cref="ID3D10Texture3D"/> object pointer.
        /// </summary>
        protected ID3D10Texture3D *D3D10Texture3D
        {
            get 
            {
                return (ID3D10Texture3D*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        protected static Texture3D FindTexture3D(ID3D10Texture3D *pTexture3D)
        {
            // A registered wrapper is reused so one native volume texture maps to one managed
            // object.
            Texture3D newObject = 
                (Texture3D)FindWrapper((IUnknown*)pTexture3D);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new Texture3D(pTexture3D);
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
/* namespace */
