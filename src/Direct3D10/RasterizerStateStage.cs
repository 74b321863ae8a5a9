/*
 * Holds only the device reference passed in at construction and exposes no members.
 */
namespace DirectX.Direct3D10
{
    public unsafe class RasterizerStateStage
    {
        internal RasterizerStateStage(Device device)
        {
            this.device = device;
        }
        
        #region Declarations
        private Device	device;
        #endregion
    }
}
