using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Authentication service configuration. Configuration is strongly typed.
    /// </summary>
    public unsafe class AuthServiceConfiguration
    {
        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// TokenExpirationTimeSeconds
        /// </summary>
        public Int32 TokenExpirationTimeSeconds { get; set; }
        /// <summary>
        /// CodeExpirationTimeSeconds
        /// </summary>
        public Int32 CodeExpirationTimeSeconds { get; set; }
        /// <summary>
        /// NextCodeIntervalSeconds
        /// </summary>
        public Int32 NextCodeIntervalSeconds { get; set; }
        /// <summary>
        /// SkipForLocalAddress
        /// </summary>
        public bool SkipForLocalAddress { get; set; }
        /// <summary>
        /// SubjectTemplate
        /// </summary>
        public String SubjectTemplate { get; set; }
        /// <summary>
        /// BodyTemplate
        /// </summary>
        public String BodyTemplate { get; set; }

        /// <summary>
        /// Copies native settings into managed values; any positive flag reads as true.
        /// </summary>
        internal AuthServiceConfiguration(CAuthConfiguration * c)
        {
            // Only values above zero enable the service; zero and negative values leave it
            // disabled.
            Enabled = c->bEnabled > 0;
            // Times are native unsigned seconds; values past Int32.MaxValue turn negative.
            TokenExpirationTimeSeconds = (Int32)c->tmTokenExpiration;
            CodeExpirationTimeSeconds = (Int32)c->tmCodeExpiration;
            NextCodeIntervalSeconds = (Int32)c->tmNextCodeInterval;
            SkipForLocalAddress = c->bSkipForLocalAddress > 0;
            // The templates are copied into managed strings, and this class has no Fill back to
            // native data.
            SubjectTemplate= new string(c->szSubjectTemplate);
            BodyTemplate = new string(c->szBodyTemplate);
        }

        /// <summary>
        /// Writes the settings back into the native configuration, flags as 1 or 0.
        /// </summary>
        internal void Fill(CAuthConfiguration * c)
        {
            c->bEnabled = Enabled ? 1 : 0;
            c->tmTokenExpiration = TokenExpirationTimeSeconds;
            c->tmCodeExpiration = CodeExpirationTimeSeconds;
            c->tmNextCodeInterval = NextCodeIntervalSeconds;
            c->bSkipForLocalAddress = SkipForLocalAddress ? 1 : 0;
            CSObjectRecord.SetString(&c->szSubjectTemplate, SubjectTemplate);
            CSObjectRecord.SetString(&c->szBodyTemplate, BodyTemplate);
        }

        public AuthServiceConfiguration()
        {
        }
    }
}
