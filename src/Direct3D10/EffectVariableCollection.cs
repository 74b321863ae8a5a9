using System;
using System.Collections;
using System.Collections.Generic;
using DirectX;
using DirectX.Direct3D;

namespace DirectX.Direct3D10
{
    public unsafe partial class EffectVariableCollection : IEnumerable<EffectVariable>
    {
        // IEnumerable
        // Allow 'polymorphic' collection of typed objects.
        // Allow foreach explicit use of IEnumerator interface.
        public virtual IEnumerator BaseGetEnumerator()
        {
            // The non-generic path goes through this virtual method, so an override affects both
            // kinds of enumeration.
            return GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.BaseGetEnumerator();
        }
        public virtual IEnumerator<EffectVariable> GetEnumerator()
        {
            // Each call returns a new enumerator with its own position.
            return new Enumerator(this);
        }

        // Allow constructing instances of this class via CollectionClass operator[index]
        internal EffectVariableCollection(Effect effect)
        {
            this.effect = effect;
        }
        
        #region Declarations
        private Effect effect;
        #endregion

        private class Enumerator : IEnumerator<EffectVariable> 
        {
            protected EffectVariableCollection	effectVariableCollection;
            protected int	currentIndex;

            public Enumerator(EffectVariableCollection collection)
            {
                effectVariableCollection = collection;
                // Starting at -1 puts the enumerator before the first item. Current is invalid
                // until MoveNext returns true.
                currentIndex = -1;
            }

            // IEnumerator
            // Move the iterator forward (if possible) and return success.
            public virtual bool MoveNext()
            {
                int next = currentIndex;
                // At or past the end the index stays put and false is returned. With Count 2 the
                // calls give true (0), true (1), false (2), and then false again. With Count 0 the
                // first call returns false.
                if (next >= effectVariableCollection.Count)
                {
                    return false;
                }
                currentIndex = next + 1;
                // Count is read on every call, so a change in the collection's size is seen on the
                // next move.
                return (currentIndex < effectVariableCollection.Count);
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
            public virtual EffectVariable Current
            {
                get
                {
                    // The index is passed on unchecked, so Current before MoveNext or after the
                    // end gives -1 or Count to the indexer.
                    return effectVariableCollection[currentIndex];
                }
            }
           
            /// <summary>
            /// There is nothing to release, and Dispose exists only to meet IEnumerator.
            /// </summary>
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
