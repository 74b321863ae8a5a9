using System;
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
    [System.Reflection.DefaultMember("Buffer")]
    public unsafe partial class VertexBuffer
    {
        public void Set(Buffer buffer)
        {
            // buffer must not be null here because its Stride is read. Use Set(buffer, stride,
            // offset) to unbind.
            int stride = buffer.Stride;
            Set(buffer, stride, 0);
        }

        public void Set(Buffer buffer, int offset)
        {
            int stride = buffer.Stride;
            Set(buffer, stride, offset);
        }

        public Buffer Get(out int offset)
        {
            int	stride;
            return Get(out stride, out offset);
        }

        public Buffer Buffer
        {
            get
            {
                // Each read queries the device again; nothing is cached.
                return this.Get();
            }
        }

        // Allow constructing instances of this class via CollectionClass operator[index]
        internal VertexBuffer(Device device, int slot)
        {
            // slot is fixed at construction, and every call on this object targets that input
            // slot.
            this.device = device;
            this.slot = slot;
        }

        #region Declarations
        // Outer Device (collections are all consecutive aggregation)
        protected Device	device;
        // Slot index for this buffer, if it is cloned from an array.
        protected int		slot;
        #endregion
    }
}
