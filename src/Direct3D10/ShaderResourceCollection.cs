/*
 * Gives indexed access to a shader stage's resource-view slots, with a fixed Count of 128. Get and
 * set forward to the stage, and setting null passes a null native view.
 */
namespace DirectX.Direct3D10
{
    public unsafe class ShaderResourceCollection
    {
        public int Count
        {
            get
            {
                return 128;
            }
        }
        public ShaderResourceView this[int index]
        {
            get
            {
                return stage.GetResource(index);
            }
            set
            {
                stage.SetResource(index, value);
            }
        }

        internal ShaderResourceCollection(ShaderStage stage)
        {
            this.stage = stage;
        }
        
        #region Declarations
        ShaderStage	stage;
        #endregion
    }
}
