using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
    /// <summary>
    /// Represents the monitor output via an adapter.
    /// </summary>
    public partial class OutputCollection : IEnumerable<Output>
    {
        private Adapter adapter;
        private Output[] outputs;

        #region IEnumerable<Output> Members

        /// <summary>
        /// Basic method.
        /// </summary>
        /// <returns>An enumerator for the collection.</returns>
        public virtual System.Collections.IEnumerator BaseGetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Methods is inherited from <see cref="System.Collections.IEnumerable"/>.
        /// </summary>
        /// <returns>An enumerator for the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return BaseGetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that can iterate through an <see cref="OutputCollection"/>.
        /// </summary>
        /// <returns>An <see cref="Output"/> for the <see cref="OutputCollection"/>.</returns>
        public virtual IEnumerator<Output> GetEnumerator()
        {
            return new Enumerator(this);
        }

        #endregion

        /// <summary>
        /// Gets the number of <see cref="Output"/> objects contained in <see cref="OutputCollection"/>.
        /// </summary>
        /// <value>The number of <see cref="Output"/> objects in <see cref="OutputCollection"/>.</value>
        public int Count { get { return outputs.Length; } }

        /// <summary>
        /// Outputs are only counted here, and their wrappers are built lazily by the indexer. An
        /// adapter with no outputs gives Count 0.
        /// </summary>
        internal unsafe OutputCollection(Adapter adapter)
        {
            this.adapter = adapter;
            uint count = 0;
            IDXGIOutput* pOutput = null;
            // Counting stops at the first nonzero result, whatever its cause. Each probed pointer
            // is released at once so no reference is kept.
            while (adapter.DXGIAdapter->EnumOutputs(count, &pOutput) == 0)
            {
                ((IUnknown*)pOutput)->Release();
                count++;
            }
            // Every slot starts null until the indexer fills it.
            outputs = new Output[count];
        }

        /// <summary>
        /// Gets the output at the given index; the same wrapper each time.
        /// </summary>
        public unsafe Output this[int index]
        {
            get
            {
                // A wrapper is created on the first access to an index and then returned for every
                // later access. A failed EnumOutputs call goes through CheckResult, and the slot
                // stays null.
                if (outputs[index] == null)
                {
                    IDXGIOutput* pOutput = null;
                    int hr = adapter.DXGIAdapter->EnumOutputs((uint)index, &pOutput);
                    NativeMethods.CheckResult(hr);
                    // The pointer from EnumOutputs is released once FindOutput returns, so this
                    // collection holds no reference of its own.
                    outputs[index] = Output.FindOutput(pOutput);
                    ((IUnknown*)pOutput)->Release();
                }
                return outputs[index];
            }
        }

        /// <summary>
        /// This disposes the cached wrappers and clears their slots without changing Count. A later
        /// index access builds a new wrapper.
        /// </summary>
        internal void FreeCache()
        {
            for (int i = 0; i < outputs.Length; i++)
            {
                if (outputs[i] != null)
                {
                    outputs[i].InternalDispose();
                    outputs[i] = null;
                }
            }
        }

        /// <summary>
        /// Supports enumeration.
        /// </summary>
        private class Enumerator : IEnumerator<Output>
        {
            protected OutputCollection collection;
            protected int currentIndex;

            public Enumerator(OutputCollection collection)
            {
                this.collection = collection;
                currentIndex = -1;
            }

            #region IEnumerator Members

            public virtual bool MoveNext()
            {
                // The enumerator goes through the indexer, so enumerating creates any missing
                // wrappers. Reading Current before MoveNext, or after it returns false, throws
                // from the array index.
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

            public virtual Output Current
            {
                get { return collection[currentIndex]; }
            }
            #endregion

            #region IDisposable Members

            /// <summary>
            /// The enumerator owns nothing native, so there is nothing to release.
            /// </summary>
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
