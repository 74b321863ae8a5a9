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
    /// Wraps a native query. Predicate derives from it, so the pointer accessor and finder are
    /// protected.
    /// </summary>
    public unsafe class Query : Asynchronous
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10Query"/> object.
        /// </summary>
        ///
        /// <param name="pQuery">
        /// A pointer to a <see cref="ID3D10Query"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal Query(ID3D10Query *pQuery) : // Asynchronous
		    base((ID3D10Asynchronous*)pQuery)
	    {
	    }

        /// <summary>
        /// Read the <see cref="ID3D10Query"/> object pointer.
        /// </summary>
        protected ID3D10Query *D3D10Query
        {
            get 
            {
                // This reinterprets pUnknown, which is valid while the constructor's pointer is
                // the one held.
                return (ID3D10Query*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        protected static Query FindQuery(ID3D10Query *pQuery)
        {
            // An existing wrapper is returned as is. Note that its runtime type may be a subclass
            // such as Predicate.
            Query newObject = 
                (Query)FindWrapper((IUnknown*)pQuery);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new Query(pQuery);
                // Only the wrapper just built here is registered. A found one is already
                // registered.
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
/* namespace */
