using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
    // Multisample quality levels for each format.
    public unsafe class MultisampleFormatCollection
    {
        // Access the collection by index.
        public MultisampleQualityCollection this[Format index]
        {
            get
            {
                // A new collection is built on every access, so two reads of one format never
                // return the same instance; the format is not checked here.
                return new MultisampleQualityCollection(device, index);
            }
        }
        
        #region Declarations
        #endregion

        // Allow constructing instances of this class via CollectionClass operator[index]
        internal MultisampleFormatCollection(Device device)
        {
            this.device = device;
        }
        protected Device			device;
    }
}
