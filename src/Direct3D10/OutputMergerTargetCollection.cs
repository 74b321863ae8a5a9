/*
 * Keeps the device and reports a fixed Count of 8, which is the number of entries
 * OutputMergerStage.CountTargets scans.
 */
namespace DirectX.Direct3D10
{
    public unsafe class OutputMergerTargetCollection
    {
        public int Count
        {
            get
            {
                return 8;
            }
        }
        
        #region Declarations
        #endregion


        // Allow constructing instances of this class via CollectionClass operator[index]
        internal OutputMergerTargetCollection(Device device)
        {
            this.device = device;
        }
        protected Device			device;
    }
}
