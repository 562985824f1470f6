using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Cloud service configuration. Configuration is strongly typed.
    /// </summary>
    public unsafe class CloudServiceConfiguration
    {
        /// <summary>
        /// Cloud service Api key
        /// </summary>
        public string ApiKey { get; set; }
        /// <summary>
        /// Cloud service Api secret key
        /// </summary>
        public string ApiSecretKey { get; set; }
        /// <summary>
        /// Some user info
        /// </summary>
        public string UserData { get; set; }

        /// <summary>
        /// From unmanaged data
        /// </summary>
        internal CloudServiceConfiguration(CCloudServiceConfiguration* c)
        {
            // Each field is copied into a managed string, so later changes to the native structure
            // do not show up here.
            ApiKey = new string(c->szApiKey);
            ApiSecretKey = new string(c->szApiSecretKey);
            UserData = new string(c->szUserData);
        }

        /// <summary>
        /// Writes the three strings back into the native configuration.
        /// </summary>
        internal void Fill(CCloudServiceConfiguration* c)
        {
            CSObjectRecord.SetString(&c->szApiKey, ApiKey);
            CSObjectRecord.SetString(&c->szApiSecretKey, ApiSecretKey);
            CSObjectRecord.SetString(&c->szUserData, UserData);
        }

        public CloudServiceConfiguration()
        {
        }
    }
}
