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

    public unsafe class DepthStencilView : View
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10DepthStencilView"/> object.
        /// </summary>
        ///
        /// <param name="pDepthStencilView">
        /// A pointer to a <see cref="ID3D10DepthStencilView"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal DepthStencilView(
            ID3D10DepthStencilView *pDepthStencilView) :
		    base((ID3D10View*)pDepthStencilView)
	    {
	    }

        /// <summary>
        /// Read the <see cref="ID3D10DepthStencilView"/> object pointer.
        /// </summary>
        internal ID3D10DepthStencilView *D3D10DepthStencilView
        {
            get 
            {
                // This cast holds only because the constructor was given a depth stencil view
                // pointer.
                return (ID3D10DepthStencilView*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        internal static DepthStencilView FindDepthStencilView(ID3D10DepthStencilView *pDepthStencilView)
        {
            // An existing registered wrapper for the pointer is reused, so each native view maps
            // to one managed instance.
            DepthStencilView newObject = 
                (DepthStencilView)FindWrapper((IUnknown*)pDepthStencilView);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new DepthStencilView(pDepthStencilView);
                // Registering the wrapper lets the next lookup for the same pointer find this
                // instance instead of wrapping it again.
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
/* namespace */
