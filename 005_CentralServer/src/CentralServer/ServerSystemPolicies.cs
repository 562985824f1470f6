using System;

namespace CentralServer
{
    /// <summary>
    /// Server system policies
    /// </summary>
    public unsafe class ServerSystemPolicies
    {
        /// <summary>
        /// Is archive deletion enabled?
        /// </summary>
        public bool IsArchiveDeletionEnabled { get; set; }
        /// <summary>
        /// Time duration for recent archive to become
        /// invisible for streaming, seconds
        /// </summary>
        public int RecentAchiveTimeSeconds { get; set; }
        /// <summary>
        /// Interval in seconds, within which archive connection
        /// is handled as single data stream
        /// </summary>
        public int DetailedArchiveAuditIntervalSeconds { get; set; }
        /// <summary>
        /// Cipher identifier cast straight to and from the native unsigned field; unknown values
        /// stay as they are.
        /// </summary>
        public EncryptionCipher EncryptionCipher { get; set; }
        public CloudPushNotificationFlags CloudPushNotificationFlags { get; set; }
        public SystemConfigurationFlags SystemConfigurationFlags { get; set; }

        /// <summary>
        /// From unmanaged data
        /// </summary>
        internal ServerSystemPolicies(CSystemPoliciesData* d)
        {
            // Any nonzero native value means deletion is allowed.
            IsArchiveDeletionEnabled = d->bAllowArchiveDeletion == 0 ? false : true;
            RecentAchiveTimeSeconds = (Int32)d->tmRecentArchiveInvisTime;
            DetailedArchiveAuditIntervalSeconds = (Int32)d->tmDetailedArchiveAuditInterval;
            EncryptionCipher = (EncryptionCipher)d->eEncryptionCipher;
            CloudPushNotificationFlags = (CloudPushNotificationFlags)d->eCloudPushNotificationFlags;
            SystemConfigurationFlags = (SystemConfigurationFlags)d->eSystemConfigurationFlags;
        }

        public ServerSystemPolicies()
        {
            // A new policy starts with an undefined cipher instead of the enum's zero value.
            EncryptionCipher = EncryptionCipher.Undefined;
        }

        /// <summary>
        /// Fill in unmanaged data
        /// </summary>
        internal void Fill(CSystemPoliciesData* d)
        {
            // Writes the flag as exactly 1 or 0 into the native field.
            Int32 i32 = (IsArchiveDeletionEnabled ? 1 : 0);
            d->bAllowArchiveDeletion = (UInt32)i32;
            d->tmRecentArchiveInvisTime = (UInt32)RecentAchiveTimeSeconds;
            d->tmDetailedArchiveAuditInterval = (UInt32)DetailedArchiveAuditIntervalSeconds;
            d->eEncryptionCipher = (UInt32)EncryptionCipher;
            d->eCloudPushNotificationFlags = (UInt32)CloudPushNotificationFlags;
            d->eSystemConfigurationFlags = (UInt32)SystemConfigurationFlags;
        }
    }
}
