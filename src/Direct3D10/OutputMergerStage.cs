/*
 * Holds the device and its render-target collection, and counts how many render-target views are
 * bound in a native pointer array.
 */
using DirectX;

namespace DirectX.Direct3D10
{
    public unsafe class OutputMergerStage
    {
        public OutputMergerTargetCollection Targets
        {
            get
            {
                return targets;
            }
        }

        internal OutputMergerStage(Device device)
        {
            this.device = device;
            targets = new OutputMergerTargetCollection(device);
        }

        /// <summary>
        /// Scans from entry 7 down to entry 0 and returns the highest non-null index plus one, so
        /// null gaps below it still count. If only entry 2 is set, it returns 3; if all are null,
        /// it returns 0. pViews must hold eight entries.
        /// </summary>
        internal static int CountTargets(ID3D10RenderTargetView **pViews)
        {
            int	end = 7;
            do
            {
                if (*(pViews+end) != null)
                {
                    return end+1;
                }
                --end;
            }
            while (end >= 0);
            // If we haven't found any views, return Count 0.
            return 0;
        }
        
        #region Declarations
        private Device	device;
        private OutputMergerTargetCollection	targets;
        #endregion
    }
}
