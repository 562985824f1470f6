/*
 * Holds the video sharing settings as a managed object and moves them to and from a native
 * CShareVideoConfiguration. The pointer constructor copies every native field in, converting
 * integer codes to the nested enums and string pointers to managed strings. Fill writes the same
 * fields back out, passing strings to CSObjectRecord.SetString. If a field is added to the native
 * structure, it needs matching lines in both methods so that a read followed by Fill keeps it.
 */
using System;

namespace CentralServer
{
    public class VideoSharingServiceConfiguration
    {
        /// <summary>
        /// The numbers match the integer in the native _Mode field. The constructor casts without
        /// checking, so an unknown code stays as an unnamed enum value and Fill writes it back
        /// unchanged.
        /// </summary>
        public enum SharingMode
        {
            Disabled = 0,
            PrivateService = 1,
            CloudService = 2
        }

        /// <summary>
        /// The bits combine, for example AllowDownload | CodeRequired is 0x5, and the combined
        /// integer is what Fill stores in _Flags.
        /// </summary>
        [Flags]
        public enum SharingFlags
        {
            AllowDownload = 0x1,
            EmailRequired = 0x2,
            CodeRequired = 0x4
        }

        /// <summary>
        /// Only 0 and 1 are named here. Like the other enums, this value round-trips through the
        /// native integer _Gateway without validation.
        /// </summary>
        public enum GatewayMode
        {
            Disabled = 0,
            CentralServerAsGateway = 1,
        }

        private SharingMode _Mode;
        private String _ServiceUrl;
        private String _ConfigJson;
        /// <summary>
        /// Each time setting keeps its unit in its name: seconds for session and code expiry, code
        /// interval and clip length, and minutes for the maximum sharing time.
        /// </summary>
        private Int32 _SessionExpirationTimeSeconds;
        private Int32 _CodeExpirationTimeSeconds;
        private Int32 _NextCodeIntervalSeconds;
        private Int32 _MailServerId;
        private SharingFlags _Flags;
        
        private Int32 _MaxSharingTimeMinutes;
        private Int32 _MaxClipDurationSeconds;

        /// <summary>
        /// Subject and body templates for the code and link messages are copied across as plain
        /// strings, without being interpreted here.
        /// </summary>
        private String _CodeSubjectTemplate;
        private String _CodeBodyTemplate;
        private String _LinkSubjectTemplate;
        private String _LinkBodyTemplate;
        private GatewayMode _Gateway;

        public SharingMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }
        public String ServiceUrl
        {
            get { return _ServiceUrl; }
            set { _ServiceUrl = value; }
        }
        public String ConfigJson
        {
            get { return _ConfigJson; }
            set { _ConfigJson = value; }
        }

        public Int32 SessionExpirationTimeSeconds
        {
            get { return _SessionExpirationTimeSeconds; }
            set { _SessionExpirationTimeSeconds = value; }
        }

        public Int32 CodeExpirationTimeSeconds
        {
            get { return _CodeExpirationTimeSeconds; }
            set { _CodeExpirationTimeSeconds = value; }
        }

        public Int32 NextCodeIntervalSeconds
        {
            get { return _NextCodeIntervalSeconds; }
            set { _NextCodeIntervalSeconds = value; }
        }

        public Int32 MailServerId
        {
            get { return _MailServerId; }
            set { _MailServerId = value; }
        }

        public SharingFlags Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }

        public Int32 MaxSharingTimeMinutes
        {
            get { return _MaxSharingTimeMinutes; }
            set { _MaxSharingTimeMinutes = value; }
        }

        public Int32 MaxClipDurationSeconds
        {
            get { return _MaxClipDurationSeconds; }
            set { _MaxClipDurationSeconds = value; }
        }

        public String CodeSubjectTemplate
        {
            get { return _CodeSubjectTemplate; }
            set { _CodeSubjectTemplate = value; }
        }

        public String CodeBodyTemplate
        {
            get { return _CodeBodyTemplate; }
            set { _CodeBodyTemplate = value; }
        }

        public String LinkSubjectTemplate
        {
            get { return _LinkSubjectTemplate; }
            set { _LinkSubjectTemplate = value; }
        }

        public String LinkBodyTemplate
        {
            get { return _LinkBodyTemplate; }
            set { _LinkBodyTemplate = value; }
        }

        public GatewayMode Gateway
        {
            get { return _Gateway; }
            set { _Gateway = value; }
        }

        internal unsafe VideoSharingServiceConfiguration(CShareVideoConfiguration * c)
        {
            _Mode = (SharingMode)c->_Mode;
            // A null native string pointer gives an empty string here, not null.
            _ServiceUrl = new String(c->_pServiceUrl);
            _ConfigJson = new String(c->_pConfigJson);
            _SessionExpirationTimeSeconds = c->_SessionExpirationTimeSeconds;
            _CodeExpirationTimeSeconds = c->_CodeExpirationTimeSeconds;
            _NextCodeIntervalSeconds = c->_NextCodeIntervalSeconds;
            _MailServerId = c->_MailServerId;
            _Flags = (SharingFlags)c->_Flags;
            _MaxSharingTimeMinutes = c->_MaxSharingTimeMinutes;
            _MaxClipDurationSeconds = c->_MaxClipDurationSeconds;
            _CodeSubjectTemplate = new String(c->_pCodeSubjectTemplate);
            _CodeBodyTemplate = new String(c->_pCodeBodyTemplate);
            _LinkSubjectTemplate = new String(c->_pLinkSubjectTemplate);
            _LinkBodyTemplate = new String(c->_pLinkBodyTemplate);
            _Gateway = (GatewayMode)c->_Gateway;
        }

        /// <summary>
        /// Writes the settings back into the native configuration.
        /// </summary>
        internal unsafe void Fill(CShareVideoConfiguration * c)
        {
            c->_Mode = (int)_Mode;
            // The address of the pointer field is passed so that SetString can replace the native
            // pointer itself.
            CSObjectRecord.SetString(&c->_pServiceUrl, _ServiceUrl);
            CSObjectRecord.SetString(&c->_pConfigJson, _ConfigJson);
            c->_SessionExpirationTimeSeconds = _SessionExpirationTimeSeconds;
            c->_CodeExpirationTimeSeconds = _CodeExpirationTimeSeconds;
            c->_NextCodeIntervalSeconds = _NextCodeIntervalSeconds;
            c->_MailServerId = _MailServerId;
            // The flag combination is stored as its raw integer, so bits without a name are kept
            // as well.
            c->_Flags = (int)_Flags;
            c->_MaxSharingTimeMinutes = _MaxSharingTimeMinutes;
            c->_MaxClipDurationSeconds = _MaxClipDurationSeconds;
            CSObjectRecord.SetString(&c->_pCodeSubjectTemplate, _CodeSubjectTemplate);
            CSObjectRecord.SetString(&c->_pCodeBodyTemplate, _CodeBodyTemplate);
            CSObjectRecord.SetString(&c->_pLinkSubjectTemplate, _LinkSubjectTemplate);
            CSObjectRecord.SetString(&c->_pLinkBodyTemplate, _LinkBodyTemplate);
            c->_Gateway = (int)_Gateway;
        }

        /// <summary>
        /// Leaves every field at its default: Mode and Gateway are Disabled (0), no flags are set,
        /// numbers are 0 and strings are null.
        /// </summary>
        public VideoSharingServiceConfiguration()
        {
        }
    }
}
