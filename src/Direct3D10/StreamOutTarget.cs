namespace DirectX.Direct3D10
{
    public unsafe class StreamOutTarget
    {
        // Allow constructing instances of this class via CollectionClass operator[index]
        internal StreamOutTarget(Device device, int slot)
        {
            this.device = device;
            this.slot = slot;
        }

        // Helper method to count number of bound output streams.
        protected unsafe static int CountUsedOutputs(ID3D10Buffer **pBuffer)
        {
            // Scans slots 3 down to 0 and returns the highest non-null slot plus one, so null
            // slots below it still count. Example: only slot 1 set gives 2. pBuffer must hold at
            // least four entries.
            int	maxOutput = 3;
            do
            {
                if (*(pBuffer+maxOutput) != null)
                {
                    return maxOutput+1;
                }
            }
            while (--maxOutput >= 0);
            // Reached only when all four slots are null.
            return 0;
        }

        #region Declarations
        // Outer Device (collections are all consecutive aggregation)
        protected Device	device;
        // Slot index for this stream, if it is cloned from an array.
        protected int	slot;
        #endregion
    }
}
