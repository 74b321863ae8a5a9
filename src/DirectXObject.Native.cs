using System;
using System.Runtime.InteropServices;

namespace DirectX
{
    /// <summary>
    /// The wrapper machinery of <see cref="DirectXObject"/>: one managed wrapper per native
    /// object, found through the object's base IUnknown, holding one native reference.
    /// </summary>
    public abstract unsafe partial class DirectXObject
    {
        /// <summary>
        /// The fixed interface ID of IUnknown. Asking any interface for it yields the object's
        /// identity pointer.
        /// </summary>
        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        /// <summary>
        /// The name under which a wrapped object holds its <see cref="WatchDog"/> as private data.
        /// </summary>
        internal static readonly Guid WatchDogGuid = new Guid("5B1F0C64-2E4A-4C8E-9A57-3C1D2E6F7A80");

        /// <summary>
        /// Copies a <see cref="Guid"/> into a native GUID.
        /// </summary>
        internal static void CopyGuid(Guid guid, _GUID* pGuid)
        {
            // ToByteArray gives the 16 bytes in native GUID memory order (first three fields
            // little-endian), so they can be copied straight in.
            Marshal.Copy(guid.ToByteArray(), 0, new IntPtr(pGuid), 16);
        }

        /// <summary>
        /// Returns the identity of a native object: the IUnknown pointer that QueryInterface
        /// answers for IID_IUnknown (the reference it adds is given back at once).
        /// </summary>
        internal static IUnknown* GetBaseUnknown(IUnknown* pUnk)
        {
            if (pUnk == null)
                return null;
            _GUID iid;
            CopyGuid(IID_IUnknown, &iid);
            IUnknown* pBase = null;
            // A failed query or a null answer gives null, and callers then treat the object as
            // unregistered.
            if (pUnk->QueryInterface(&iid, (void**)&pBase) < 0 || pBase == null)
                return null;
            // The added reference is released at once. The pointer returned is only a lookup key
            // and stays valid only while pUnk is alive.
            pBase->Release();
            return pBase;
        }

        /// <summary>
        /// Makes this wrapper the one that <see cref="FindWrapper"/> returns for its native object.
        /// </summary>
        internal void RegisterShadow()
        {
            IUnknown* pBase = GetBaseUnknown(pUnknown);
            if (pBase == null)
                return;
            // Locks the dictionary itself, the same object RemoveObject and FindWrapper lock.
            System.Threading.Monitor.Enter(knownObjects);
            try
            {
                // The indexer overwrites any earlier entry, so the most recently registered
                // wrapper wins.
                knownObjects[new IntPtr(pBase)] = new KnownObject(this);
            }
            finally
            {
                System.Threading.Monitor.Exit(knownObjects);
            }
        }

        /// <summary>
        /// Takes a reference on a native object made for this wrapper (after a deferred creation)
        /// and registers the wrapper for it.
        /// </summary>
        internal void UpdateNative(IUnknown* pUnk)
        {
            // Drops any earlier native object first, so the wrapper never holds two references.
            ReleaseNative();
            if (pUnk != null)
            {
                // AddRef gives the wrapper its own reference; the caller keeps the one it passed
                // in.
                pUnk->AddRef();
                pUnknown = pUnk;
                RegisterShadow();
            }
        }

        /// <summary>
        /// Disposes the wrapper as the owning collection frees its cache.
        /// </summary>
        internal virtual void InternalDispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the native reference this wrapper holds and forgets the wrapper.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }

        private void ReleaseNative()
        {
            IUnknown* p = pUnknown;
            if (p == null)
                return;
            IUnknown* pBase = GetBaseUnknown(p);
            System.Threading.Monitor.Enter(knownObjects);
            try
            {
                KnownObject ko;
                // The entry is removed only if it still names this wrapper, so disposing an older
                // wrapper does not unregister a newer one for the same object.
                if (pBase != null && knownObjects.TryGetValue(new IntPtr(pBase), out ko) && ko.Shadow == this)
                    knownObjects.Remove(new IntPtr(pBase));
            }
            finally
            {
                System.Threading.Monitor.Exit(knownObjects);
            }
            // Cleared before Release, so a second Dispose returns early. The final Release runs
            // outside the lock.
            pUnknown = null;
            p->Release();
        }
    }
}
