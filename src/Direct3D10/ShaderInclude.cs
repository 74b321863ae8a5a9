/*
 * Connects a managed OpenInclude delegate to a native include handler. Each instance creates a
 * handler and registers itself in a static dictionary keyed by the handler's address, so the
 * static Open can map a native callback back to its delegate. Registration, lookup and removal all
 * lock on that dictionary. Dispose removes the entry before it deletes the native handler.
 */
using System;
using System.Collections.Generic;
using DirectX;

namespace DirectX.Direct3D10
{
    internal unsafe class ShaderInclude : IDisposable
    {
        // Makes the native ID3D10Include that answers #include through the delegate.
        public ShaderInclude(OpenInclude include)
        {
            this.include = include;
            pHandler = IncludeHandler.Create();
            Object lock_sync = activeIncludes;
            try
            {
                System.Threading.Monitor.Enter(lock_sync);
                // Add throws if the address is already a key, so each live handler can be
                // registered only once.
                activeIncludes.Add(new IntPtr(pHandler), this);
            }
            finally
            { System.Threading.Monitor.Exit(lock_sync); }
        }

        public IncludeHandler* GetHandler()
        {
            return pHandler;
        }
        
        // Find the active include handler for the current interop pointer
        // and forward to the .NET open include stream handler.
        public static System.IO.Stream Open(IntPtr handler,
            IncludeType type, String name)
        {
            ShaderInclude interop = null;
            System.IO.Stream stream = null;
            Object lock_sync = activeIncludes;
            try
            {
                System.Threading.Monitor.Enter(lock_sync);
                if (activeIncludes.TryGetValue(handler, out interop))
                {
                    // The delegate runs while the lock is held, so include callbacks from all
                    // instances run one at a time. An unknown handler address returns a null
                    // stream.
                    stream = interop.include(type, name);
                }
            }
            finally
            { System.Threading.Monitor.Exit(lock_sync); }
            return stream;
        }

        // Automatically dispose of any interops without native freed IDs.
        protected virtual void Dispose(bool disposing)
        {
            // Only explicit disposal frees the handler; the non-disposing path does nothing.
            if (disposing)
            { Freehandler(); }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Freehandler()
        {
            if (pHandler != null)
            {
                Object lock_sync = activeIncludes;
                try
                {
                    System.Threading.Monitor.Enter(lock_sync);
                    IntPtr shaderIntPtr = new IntPtr(pHandler);
                    activeIncludes.Remove(shaderIntPtr);
                }
                finally
                { System.Threading.Monitor.Exit(lock_sync); }

                NativeMethods.delete((void*)pHandler);
                // Clearing the pointer makes a second Dispose call do nothing.
                pHandler = null;
            }
        }

        #region Declarations
        protected unsafe IncludeHandler* pHandler;
        protected OpenInclude include;
        protected static Dictionary<IntPtr, ShaderInclude>	activeIncludes = 
            new Dictionary<IntPtr, ShaderInclude>();
        #endregion
    }
}
