using System;

namespace DirectX.Direct3D10
{
    public unsafe partial class ThreadPump
    {
        // The pump D3DX10 is handed for a work item.
        internal ID3DX10ThreadPump *GetProxy(IThreadPumpObject obj)
        {
            return pPump;
        }

        // Releases the native pump and its proxy.
        protected void FreePump()
        {
            // Pointers are set to null after freeing so a second call does nothing. The proxy is
            // deleted before the pump is released.
            if (pProxy != null)
            {
                NativeMethods.delete(pProxy);
                pProxy = null;
            }
            if (pPump != null)
            {
                ((IUnknown*)pPump)->Release();
                pPump = null;
            }
        }
    }
}
