/*
 * Reports whether the configuration lists the SearchRequestMatchedAndSubjectImages capability;
 * only its presence counts, and its value is not examined.
 */
namespace Quanelin.Serialization.ExternalServices
{
    public static class ExternalServiceSearchCapabilities
    {
        public static bool IsRequestMatchedAndSubjectImagesAvailable(ExternalServiceConfiguration configuration)
        {
            return configuration.GetCapability("SearchRequestMatchedAndSubjectImages") != null;
        }
    }
}
