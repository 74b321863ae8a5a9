/*
 * Wraps a DirectXObject alongside native loader and processor proxy pointers and a GCHandle, which
 * Assign releases if one is held.
 */
using System.Runtime.InteropServices;
using DirectX.Direct3D10;

namespace DirectX.Direct3D10 
{
    public struct ThreadPumpedObject
    {
		unsafe private DataLoaderProxy* pLoaderProxy;

		unsafe private DataProcessorProxy* pProcessorProxy;

		private GCHandle lockHandle;

		private DirectXObject obj;

        /// <summary>
        /// Chaining to this() zero-initializes the pointers and handle before obj is set.
        /// </summary>
        public ThreadPumpedObject(DirectXObject obj) : this()
        {
			this.obj = obj;
        }

        public unsafe void Assign(IUnknown* pUnk)
		{
			// GCHandle.Free throws on an unallocated handle, so this check lets Assign run on a
			// freshly constructed struct.
			if (lockHandle.IsAllocated)
				lockHandle.Free();
        }
    }
}
