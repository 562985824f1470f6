namespace Quanelin {
    /// <summary>Class that defines the policies for sharing media archive.</summary>
    public class ShareVideoPolicies {
        /// <summary>Gets or sets the policy flags.</summary>
        public Quanelin.ShareVideoPolicies.PolicyFlags Flags {
            get {
                return m_enFlags;
            }
            set {
                m_enFlags = value;
            }
        }

        /// <summary>Gets or sets the maximum sharing time.</summary>
        public System.TimeSpan MaxSharingTime {
            get {
                return m_tsMaxSharingTime;
            }
            set {
                m_tsMaxSharingTime = value;
            }
        }

        /// <summary>Gets or sets the maximum clip duration.</summary>
        public System.TimeSpan MaxClipDuration {
            get {
                return m_tsMaxClipDuration;
            }
            set {
                m_tsMaxClipDuration = value;
            }
        }

        /// <summary>Class constructor.</summary>
        public ShareVideoPolicies() {
            // Defaults apply until a caller overrides them: sharing is limited to 60 minutes and a
            // shared clip to 5 minutes. Flags start at zero, so no policy bit is set.
            m_tsMaxSharingTime = System.TimeSpan.FromMinutes(60);
            m_tsMaxClipDuration = System.TimeSpan.FromMinutes(5);
        }

        /// <summary>
        /// A combination of PolicyFlags bits. The values are powers of two and not in declaration
        /// order, so EmailDisabled is 8 and EmailRequired is 2.
        /// </summary>
        private Quanelin.ShareVideoPolicies.PolicyFlags m_enFlags;
        private System.TimeSpan m_tsMaxSharingTime;
        private System.TimeSpan m_tsMaxClipDuration;

        /// <summary>Defines Flags for media archive sharing.</summary>
        [System.Flags]
        public enum PolicyFlags {
            /// <summary>Define the download policy.</summary>
            AllowDownload = 1,
            /// <summary>Define the e-mail disabled status.</summary>
            EmailDisabled = 8,
            /// <summary>Define the e-mail required status.</summary>
            EmailRequired = 2,
            /// <summary>Define the code required status.</summary>
            CodeRequired = 4,
        }
    }
}
