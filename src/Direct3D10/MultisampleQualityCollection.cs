/*
 * Pairs a device with one format and reports a fixed Count of 32. The format-indexed collection
 * builds a new instance on each access, so instances are not shared between lookups.
 */
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
    public unsafe class MultisampleQualityCollection
    {
        public int Count
        {
            get
            {
                return 32;
            }
        }
        
        #region Declarations
        #endregion
        // Allow constructing instances of this class via CollectionClass operator[index]
        internal MultisampleQualityCollection(
            Device device, 
            Format format)
        {
            this.device = device;
            this.format = format;
        }
        protected Device			device;
        protected Format			format;
    }
}
