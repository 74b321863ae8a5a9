using System;
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
    /// <summary>
    /// Wraps a native predicate. A predicate is a kind of query, so it is stored through the Query
    /// base.
    /// </summary>
    public unsafe class Predicate : Query
    {
        /// <summary>
        /// Construct and initialize from a <see cref="ID3D10Predicate"/> object.
        /// </summary>
        ///
        /// <param name="pPredicate">
        /// A pointer to a <see cref="ID3D10Predicate"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal Predicate(ID3D10Predicate *pPredicate) : // Query
		    base((ID3D10Query*)pPredicate)
	    {
	    }

        /// <summary>
        /// Read the <see cref="ID3D10Predicate"/> object pointer.
        /// </summary>
        internal ID3D10Predicate *D3D10Predicate
        {
            get 
            {
                // Valid only because the constructor stored an ID3D10Predicate pointer in
                // pUnknown.
                return (ID3D10Predicate*)pUnknown; 
            }
        }


        /// <summary>
        /// Find and return a new or existing associated managed wrapper instance.
        /// </summary>
        internal static Predicate FindPredicate(ID3D10Predicate *pPredicate)
        {
            // Reuses a wrapper that FindWrapper yields for this pointer before making a new one.
            Predicate newObject = 
                (Predicate)FindWrapper((IUnknown*)pPredicate);
            if (newObject == null)
            {
                // NOTE: Use 'new' safe constructor to acquire reference automatically.
                newObject = new Predicate(pPredicate);
                // Registration follows construction, so only a wrapper that was actually created
                // gets registered.
                newObject.RegisterShadow();
            }
            return newObject;
        }
    }
}
