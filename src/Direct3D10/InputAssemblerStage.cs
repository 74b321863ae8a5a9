/*
 * Holds a device and builds one vertex-buffer collection when constructed. VertexBuffers returns
 * that same instance on every call, so the slot objects stay the same.
 */
namespace DirectX.Direct3D10
{
    public unsafe class InputAssemblerStage
    {
        public VertexBufferCollection VertexBuffers
        {
            get
            {
                return vertexBuffers;
            }
        }

        internal InputAssemblerStage(Device device)
        {
            this.device = device;
            vertexBuffers = 
                new VertexBufferCollection(device);
        }
        
        #region Declarations
        private Device	device;
        private VertexBufferCollection	vertexBuffers;
        #endregion
    }
}
