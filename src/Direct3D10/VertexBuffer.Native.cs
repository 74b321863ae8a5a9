using System;

namespace DirectX.Direct3D10
{
    public unsafe partial class VertexBuffer
    {
        /// <summary>
        /// Binds the buffer to this input slot with the given stride and offset in bytes.
        /// </summary>
        public void Set(Buffer buffer, int stride, int offset)
        {
            // A null buffer passes a null pointer, which unbinds the slot.
            ID3D10Buffer *pBuffer = (buffer != null) ? buffer.D3D10Buffer : null;
            uint uStride = (uint)stride;
            uint uOffset = (uint)offset;
            device.D3D10Device->IASetVertexBuffers((uint)slot, 1, &pBuffer, &uStride, &uOffset);
        }

        /// <summary>
        /// Gets the buffer bound to this input slot, with its stride and offset in bytes.
        /// </summary>
        public Buffer Get(out int stride, out int offset)
        {
            ID3D10Buffer *pBuffer = null;
            uint uStride = 0;
            uint uOffset = 0;
            device.D3D10Device->IAGetVertexBuffers((uint)slot, 1, &pBuffer, &uStride, &uOffset);
            stride = (int)uStride;
            offset = (int)uOffset;
            Buffer buffer = Buffer.FindBuffer(pBuffer);
            // The get call adds a reference to the returned buffer. That reference is dropped only
            // after FindBuffer has looked the pointer up.
            if (pBuffer != null)
                ((IUnknown*)pBuffer)->Release();
            return buffer;
        }

        /// <summary>
        /// Gets the buffer bound to this input slot.
        /// </summary>
        public Buffer Get()
        {
            int stride, offset;
            return Get(out stride, out offset);
        }
    }
}
