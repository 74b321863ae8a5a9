/*
 * Gives indexed access to a shader stage's sampler slots, with a fixed Count of 16. Get and set
 * forward to the stage, where a null SamplerState becomes a null native pointer.
 */
namespace DirectX.Direct3D10
{
    public unsafe class SamplerCollection
    {
        public int Count
        {
            get
            {
                return 16;
            }
        }
        public SamplerState this[int index]
        {
            get
            {
                return stage.GetSamplerState(index);
            }
            set
            {
                stage.SetSamplerState(index, value);
            }
        }

        internal SamplerCollection(ShaderStage stage)
        {
            this.stage = stage;
        }
        
        #region Declarations
        ShaderStage	stage;
        #endregion
    }
}
