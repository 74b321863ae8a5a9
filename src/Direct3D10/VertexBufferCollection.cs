/*
 * Builds sixteen VertexBuffer objects once, each given its own slot index, and the indexer returns
 * the same object for a slot every time. An index outside 0 to 15 throws IndexOutOfRangeException
 * from the array.
 */
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
    public unsafe class VertexBufferCollection
    {
        // Access the collection by index.
        public VertexBuffer this[int index]
        {
            get
            {
                return buffers[index];
            }
        }

        internal VertexBufferCollection(Device device)
        {
            this.device = device;
            buffers = new VertexBuffer[16];
            for (int i=0; i<buffers.Length; ++i)
            {
                buffers[i] = new VertexBuffer(device, i);
            }
        }
        
        #region Declarations
        protected Device			device;
        protected VertexBuffer[]	buffers;
        #endregion
    }
}
