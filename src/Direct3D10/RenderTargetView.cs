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

    /// <summary>
    /// Wraps a native render-target view through the View base.
    /// </summary>
    public unsafe class RenderTargetView : View
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10RenderTargetView"/> object.
        /// </summary>
        ///
        /// <param name="pRenderTargetView">
        /// A pointer to a <see cref="ID3D10RenderTargetView"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal RenderTargetView(
            ID3D10RenderTargetView *pRenderTargetView) :
		    base((ID3D10View*)pRenderTargetView)
	    {
	    }

        /// <summary>
        /// Read the <see cref="ID3D10RenderTargetView"/> object pointer.
        /// </summary>
        internal ID3D10RenderTargetView *D3D10RenderTargetView
        {
            get 
            {
                // This is valid because the constructor passed an ID3D10RenderTargetView pointer
                // up through View to pUnknown.
                return (ID3D10RenderTargetView*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        internal static RenderTargetView FindRenderTargetView(ID3D10RenderTargetView *pRenderTargetView)
        {
            // Looks up an existing wrapper for this native view so one pointer keeps one managed
            // object.
            RenderTargetView newObject = 
                (RenderTargetView)FindWrapper((IUnknown*)pRenderTargetView);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new RenderTargetView(pRenderTargetView);
                // Only a wrapper created on this call is registered, after it has its pointer.
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
/* namespace */
