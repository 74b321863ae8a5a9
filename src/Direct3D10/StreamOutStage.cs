using System;
using System.Collections;
using System.Collections.Generic;
using DirectX;

namespace DirectX.Direct3D10
{
    public unsafe class StreamOutStage : IEnumerable<StreamOutTarget>
    {
        // Allow constructing instances of this class via CollectionClass operator[index]
        internal StreamOutStage(Device device)
        {
            this.device = device;
            // The four targets are created once and reused. Count returns 4 independently of the
            // array, so the two must stay in step.
            targets = 
                new StreamOutTarget[4];
            for (int i=0; i<targets.Length; ++i)
            {
                targets[i] = new StreamOutTarget(device, i);
            }
        }

        public int Count
        {
            get
            {
                return 4;
            }
        }

        // Access the collection by index.
        public StreamOutTarget this[int index]
        {
            get
            {
                // An index outside 0 to 3 throws IndexOutOfRangeException.
                return targets[index];
            }
        }
        
        // IEnumerable
        public virtual IEnumerator<StreamOutTarget> GetEnumerator()
        {
            return new Enumerator(this);
        }
        /// <summary>
        /// The non-generic enumerator is routed through the generic one, so both walk the same
        /// targets.
        /// </summary>
        public virtual IEnumerator BaseGetEnumerator()
        {
            return GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.BaseGetEnumerator();
        }

        #region Declarations
        private Device	device;
        private StreamOutTarget[]	targets;
        #endregion

        private class Enumerator : IEnumerator<StreamOutTarget> 
        {
            // Access the underlying collection
            protected StreamOutStage	streamOut;
            // Access the current enumerator location.
            protected int	currentIndex;

            public Enumerator(StreamOutStage streamOut)
            {
                this.streamOut = streamOut;
                // -1 places the enumerator before the first target, and Current is invalid until
                // MoveNext has been called.
                currentIndex = -1;
            }

            // IEnumerator
            // Move the iterator forward (if possible) and return success.
            public virtual bool MoveNext()
            {
                int next = currentIndex;
                // Once past the end the index stays put. For example, the fifth MoveNext moves the
                // index to 4 and returns false, and later calls leave it at 4.
                if (next >= 4)
                {
                    return false;
                }
                currentIndex = next + 1;
                return (currentIndex < 4);
            }

            // Reset the iterator to the beginning of the collection.
            public virtual void Reset()
            {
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
            public virtual StreamOutTarget Current
            {
                get
                {
                    // Reading Current before the first MoveNext or after the end throws, because
                    // the index is -1 or 4.
                    return streamOut[currentIndex];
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
