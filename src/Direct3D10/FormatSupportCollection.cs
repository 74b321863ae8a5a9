namespace DirectX.Direct3D10
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Security;

    #pragma warning disable 108      // new keyword hiding
    #pragma warning disable 3001     // CLSCompliant
    #pragma warning disable 3002     // CLSCompliant

    public unsafe partial class FormatSupportCollection : IEnumerable<FormatSupports>
    {
        // Expose IEnumerable as typed collection iterator.
        // IEnumerable
        // Allow 'polymorphic' collection of typed objects.
        // Allow foreach explicit use of IEnumerator interface.
        public virtual IEnumerator BaseGetEnumerator()
        {
            // Virtual so that a subclass override also changes what the non-generic IEnumerable
            // path returns, since that path goes through here.
            return GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.BaseGetEnumerator();
        }
        public virtual IEnumerator<FormatSupports> GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Fixed at 89. The enumerator uses the same bound, so indices 0 to 88 are the ones it
        /// passes to the indexer.
        /// </summary>
        public int Count
        {
            get
            {
                return 89;
            }
        }

        // What the device supports for the format of the given index (DXGI_FORMAT value).
        public FormatSupports this[int index]
        {
            get
            {
                uint support = 0;
                // The index is cast straight to DXGI_FORMAT. Each read calls the device again;
                // nothing is cached.
                int hr = device.D3D10Device->CheckFormatSupport((DXGI_FORMAT)index, &support);
                // Only an HRESULT of exactly 0 counts. Any other result, including positive
                // success codes, yields None instead of an exception.
                return (hr == 0) ? (FormatSupports)support : FormatSupports.None;
            }
        }

        // Allow constructing instances of this class via CollectionClass operator[index]
        internal FormatSupportCollection(Device device)
        {
            this.device = device;
        }
        
        #region Declarations
        // Outer Device (collections are all consecutive aggregation)
        protected Device	device;
        #endregion

        private class Enumerator : IEnumerator<FormatSupports> 
        {
            protected FormatSupportCollection	collection;
            protected int	currentIndex;

            public Enumerator(FormatSupportCollection collection)
            {
                this.collection = collection;
                currentIndex = -1;
            }

            // IEnumerator
            // Move the iterator forward (if possible) and return success.
            public virtual bool MoveNext()
            {
                int next = currentIndex;
                // Once currentIndex reaches 89, later calls keep returning false without advancing
                // further.
                if (next >= 89)
                {
                    return false;
                }
                currentIndex = next + 1;
                return (currentIndex < 89);
            }

            // Reset the iterator to the beginning of the collection.
            public virtual void Reset()
            {
                // Back to -1, so the next MoveNext lands on index 0.
                currentIndex = -1;
            }

            // Access the object at the current iterator location.
            object IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }
            public virtual FormatSupports Current
            {
                get
                {
                    // Each read of Current queries the device again through the collection's
                    // indexer.
                    return collection[currentIndex];
                }
            }
           
            protected virtual void Dispose(bool disposing)
            {
            }

            // IDisposable
            // Manually dispose and explicitly suppress garbage collection.
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
/* namespace */
