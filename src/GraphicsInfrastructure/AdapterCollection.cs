/*
 * Lists a factory's adapters. The number of adapters is fixed once, when the collection is built,
 * and wrappers are created lazily per index. The constructor probes EnumAdapters only to count.
 * The indexer fetches one native adapter, obtains its shared wrapper through Adapter.FindAdapter,
 * and caches it in a slot. FreeCache disposes the cached wrappers, and the enumerator walks the
 * indices through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
    public partial class AdapterCollection : IEnumerable<Adapter>
    {
        private Factory factory;
        private Adapter[] adapters;

        #region IEnumerable<Adapter> Members

        public virtual System.Collections.IEnumerator BaseGetEnumerator()
        {
            return GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return BaseGetEnumerator();
        }

        public virtual IEnumerator<Adapter> GetEnumerator()
        {
            return new Enumerator(this);
        }

        #endregion

        /// <summary>
        /// Counted at construction and never refreshed, so adapters appearing later are not seen.
        /// </summary>
        public int Count { get { return adapters.Length; } }

        internal unsafe AdapterCollection(Factory factory)
        {
            this.factory = factory;
            uint count = 0;
            IDXGIAdapter* pAdapter = null;
            // Any non-zero result ends the count. For example, with two adapters, indices 0 and 1
            // succeed, index 2 fails, and count becomes 2.
            while (factory.DXGIFactory->EnumAdapters(count, &pAdapter) == 0)
            {
                ((IUnknown*)pAdapter)->Release();
                count++;
            }
            // Slots start null and are filled on demand by the indexer.
            adapters = new Adapter[count];
        }

        /// <summary>
        /// Gets the adapter at the given index; the same wrapper each time.
        /// </summary>
        public unsafe Adapter this[int index]
        {
            get
            {
                // An index out of range throws from the array access before any native call.
                if (adapters[index] == null)
                {
                    IDXGIAdapter* pAdapter = null;
                    int hr = factory.DXGIFactory->EnumAdapters((uint)index, &pAdapter);
                    NativeMethods.CheckResult(hr);
                    // The wrapper holds its own reference through the DirectXObject constructor,
                    // so the reference returned by EnumAdapters is released next.
                    adapters[index] = Adapter.FindAdapter(pAdapter);
                    ((IUnknown*)pAdapter)->Release();
                }
                return adapters[index];
            }
        }

        /// <summary>
        /// Disposes each created wrapper and clears its slot, so a later index access enumerates
        /// again and builds a fresh wrapper.
        /// </summary>
        internal void FreeCache()
        {
            for (int i = 0; i < adapters.Length; i++)
            {
                if (adapters[i] != null)
                {
                    adapters[i].InternalDispose();
                    adapters[i] = null;
                }
            }
        }

        private class Enumerator : IEnumerator<Adapter>
        {
            protected AdapterCollection collection;
            protected int currentIndex;

            public Enumerator(AdapterCollection collection)
            {
                this.collection = collection;
                // Starts at -1 so the first MoveNext lands on index 0.
                currentIndex = -1;
            }

            #region IEnumerator Members

            public virtual bool MoveNext()
            {
                return (++currentIndex) < collection.Count;
            }

            public virtual void Reset()
            {
                currentIndex = -1;
            }

            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }

            public virtual Adapter Current
            {
                // Goes through the indexer, so enumerating creates and caches wrappers.
                get { return collection[currentIndex]; }
            }
            #endregion

            #region IDisposable Members

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
        }
	}
}
