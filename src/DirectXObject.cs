/*
 * Base for managed wrappers of native COM objects. It keeps a process-wide table that maps a
 * native object's base IUnknown address to a KnownObject entry pointing at its wrapper, so one
 * native object keeps one wrapper. FindWrapper normalizes the pointer, then reads the table under
 * a lock on the dictionary. RemoveObject drops an entry and cuts the wrapper off from its native
 * pointer. The constructor takes its own COM reference on the pointer it is given.
 */
using System;
using System.Collections.Generic;

namespace DirectX
{
    /// <summary>
    /// Base class for all the D3D objects.
    /// </summary>
    public abstract unsafe partial class DirectXObject : IDisposable
    {
        /// <summary>
        /// Known object
        /// </summary>
        private class KnownObject
        {
            /// <summary>
            /// The wrapper this entry refers to; it becomes null after DestroyShadow.
            /// </summary>
            protected DirectXObject shadow;

            public KnownObject(DirectXObject shadow)
            {
                this.shadow = shadow;
            }

            public KnownObject()
            {
            }

            public DirectXObject Shadow
            {
                get { return shadow; }
                set { shadow = value; }
            }

            /// <summary>
            /// Nulls the wrapper's pUnknown as well as the link, so after removal the managed
            /// object no longer reaches the native one.
            /// </summary>
            public unsafe void DestroyShadow()
            {
                DirectXObject s = shadow;
                if (s != null)
                {
                    s.pUnknown = null;
                    shadow = null;
                }
            }
        }

        [Flags]
        private enum ObjectState
        {
            None = 0x00,
            Shadow = 0x01
        }


        /// <summary>
        /// Native pointer. It is null for an empty wrapper and after RemoveObject has run for its
        /// address.
        /// </summary>
        protected IUnknown* pUnknown;

        protected abstract void SetWatchDog(WatchDog* pDog);

        /// <summary>
        /// Keyed by the base IUnknown address. Every access shown locks on the dictionary itself.
        /// </summary>
        private static Dictionary<IntPtr, KnownObject> knownObjects =
            new Dictionary<IntPtr, KnownObject>();

        internal DirectXObject(IUnknown* pUnknown)
        {
            this.pUnknown = pUnknown;
            // AddRef gives the wrapper its own reference. A null pointer is allowed so that a
            // subclass can assign one later.
            if (pUnknown != null) pUnknown->AddRef();
        }

        internal DirectXObject()
        {
        }

        internal IUnknown* NativeObject { get { return pUnknown; } }

        internal static unsafe void RemoveObject(IUnknown* pUnk)
        {
            if (pUnk != null)
            {
                IntPtr pUnk_value = new IntPtr(pUnk);
                KnownObject ko = null;

                System.Threading.Monitor.Enter(knownObjects);

                // An absent key is ignored, so removing an untracked pointer, or removing one
                // twice, does nothing.
                if (knownObjects.TryGetValue(pUnk_value, out ko))
                {
                    ko.DestroyShadow();
                    knownObjects.Remove(pUnk_value);
                }

                System.Threading.Monitor.Exit(knownObjects);
            }
        }

        protected static unsafe DirectXObject FindWrapper(IUnknown* pUnk)
        {
            // Object identity is determined by the unknown pointer. To ensure that
            // we're working with the actual unknown pointer, QueryInterface
            // must always be called for this pointer. (msdn: "Testing Objects for
            // Equality").
            IUnknown* pBaseUnk = GetBaseUnknown(pUnk);
            if (pBaseUnk == null)
            {
                return null;
            }

            KnownObject ko = null;
            DirectXObject directXObj = null;

            System.Threading.Monitor.Enter(knownObjects);

            IntPtr pUnk_value = new IntPtr(pBaseUnk);
            // Stays null when no wrapper is registered, so the caller creates one.
            if (knownObjects.TryGetValue(pUnk_value, out ko))
            {
                directXObj = ko.Shadow;
            }

            System.Threading.Monitor.Exit(knownObjects);

            return directXObj;
        }

        /// <summary>
        /// Releases all resources used by this <see cref="DirectXObject"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Disposal has already gone through Dispose(true), so the GC is told to skip the
            // finalizer.
            GC.SuppressFinalize(this);
        }
    }
}
