/*
 * Wraps a native thread-pump pointer as IDisposable. It also adapts a DirectXObject to the pump's
 * completion callbacks, so a device object created on the pump is handed back to its managed
 * wrapper.
 */
using System;
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
    public unsafe partial class ThreadPump : IDisposable
    {
        internal ID3DX10ThreadPump *D3D10ThreadPump
        {
            get 
            {
                return pPump;
            }
        }

        // Automatically dispose of all native objects not previously freed.
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call FreePump, so the native pump is released whether disposal is
            // explicit or comes from finalization.
            if (disposing)
            { FreePump(); }
            else 
            { FreePump(); }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        #region Declarations
        protected unsafe ID3DX10ThreadPump *pPump;
        protected unsafe ThreadPumpProxy *pProxy;
        #endregion
    }


    
    internal class DirectXObjectThreadPump : IThreadPumpObject
    {
        public DirectXObjectThreadPump(DirectXObject obj)
        {
            this.obj = obj;
        }
        public virtual void EndLoad(int hr)
        { }
        public virtual void EndDecompress(int hr)
        { }
        public virtual void EndProcess(int hr)
        { }
        /// <summary>
        /// This is the only callback that acts: the newly created native object is passed to the
        /// wrapper's UpdateNative.
        /// </summary>
        public virtual unsafe void EndCreateDeviceObject(int hr, void *pObject)
        {
            obj.UpdateNative((DirectX.GraphicsInfrastructure.IUnknown*)pObject);
        }

        #region Declarations
        protected DirectXObject obj;
        #endregion
    }
}
