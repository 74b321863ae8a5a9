/*
 * Gives indexed access to one shader stage's constant-buffer slots. Reads and writes go straight
 * to the owning stage, which turns a null Buffer into a null native pointer.
 */
using System;

namespace DirectX.Direct3D10
{
    public unsafe class ConstantBufferCollection
    {
        public int Count
        {
            get
            {
                return 14;
            }
        }
        public Buffer this[int index]
        {
            get
            {
                // The index is passed to the stage exactly as given; Count is not checked here.
                return stage.GetConstant(index);
            }
            set
            {
                stage.SetConstant(index, value);
            }
        }

        internal ConstantBufferCollection(ShaderStage stage)
        {
            this.stage = stage;
        }
        
        #region Declarations
        ShaderStage	stage;
        #endregion
    }
}
