namespace VELMERIX.Application.Helpers
{
    /// <summary>
    /// Product-wise features (available or not).
    /// </summary>
    public static class ProductFeatures
    {
        /// <summary>
        /// Always reports the plate-tag feature as available in this product.
        /// </summary>
        public static bool IsPlateAddTagAvailable
        {
            get { return true; }
        }
    }
}
