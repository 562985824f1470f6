/*
 * Checks for the FaceRecognitionReports capability. The string overload parses the configuration
 * on every call, so null or empty JSON gives false and malformed JSON throws.
 */
namespace Quanelin.Serialization.ExternalServices.FaceRecognition
{
    public static class FaceRecognitionReportCapability
    {
        public static bool IsAvailable(ExternalServiceConfiguration configuration)
        {
            return configuration.GetCapability("FaceRecognitionReports") != null;
        }

        public static bool IsAvailable(string configurationJson)
        {
            return IsAvailable(new ExternalServiceConfiguration(configurationJson));
        }
    }
}
