/*
 * Holds one snapshot of a server's state as plain settable properties: connection and
 * synchronization outcomes with their codes and texts, configuration update results, failover,
 * performance and version data, and per-category lists of sub-status objects. No property
 * validates, copies or derives anything, so each getter returns exactly what was last assigned.
 * Reference-typed members, including every collection, are null until a caller assigns them, and
 * value-typed ones hold their defaults.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
    public class ServerStatus
    {
        private int resourceId;

        /// <summary>
        /// Starts at -1 while the other int fields start at 0, so an unassigned remote server id
        /// reads as -1 rather than 0.
        /// </summary>
        private int remoteServerId = -1;

        /// <summary>
        /// The connection outcome lives in three independent fields, this flag, the integer code
        /// and the text; setting one never updates the others.
        /// </summary>
        private bool connected;

        private int connectionResult;

        /// <summary>
        /// Stored as a plain double with no unit enforced here, whereas ConfigurationLoadingTime is
        /// a TimeSpan, so the two cannot be combined without conversion.
        /// </summary>
        private double connectionTime;

        private string connectionResultText;

        /// <summary>
        /// The synchronization outcome mirrors the connection trio: a flag, a code and a text, each
        /// set separately.
        /// </summary>
        private bool synchronized;

        private int synchronizationResult;

        private string synchronizationResultText;

        private int databaseVersion;

        private double statusTime;

        /// <summary>
        /// This and the other list fields have no initializer and no constructor fills them, so
        /// they stay null until assigned; callers must assign a list before adding items or check
        /// for null before reading.
        /// </summary>
        private List<DeviceStatus> deviceStatuses;

        private List<ChannelStatus> channelStatuses;

        private List<RecordingDiskStatus> recordingDiskStatuses;

        /// <summary>
        /// The configuration update outcome as a single code plus text; UpdateConfigResultCodeDict
        /// keeps separate codes per ResultCodeSource alongside it.
        /// </summary>
        private int configurationUpdateResult;

        private string configurationUpdateResultText;

        /// <summary>
        /// Defaults to TimeSpan.Zero when never set, so zero alone does not show whether a loading
        /// time was recorded.
        /// </summary>
        private TimeSpan configurationLoadingTime;

        /// <summary>
        /// FailoverStatus, FailoverServerId and FailoverClusterId are independent; the ids default
        /// to 0 and nothing here checks them against the status.
        /// </summary>
        private FailoverServerStatus failoverStatus;

        private int failoverServerId;

        private int failoverClusterId;

        /// <summary>
        /// A System.Version reference, null until assigned.
        /// </summary>
        private Version productVersion;

        private PerformanceServerStatus performanceStatus;

        private List<ReportStatus> reportStatuses;

        /// <summary>
        /// Held as a single object rather than a list, unlike most category fields here.
        /// </summary>
        private AccessControlStatuses accessControlStatuses;

        private List<OpcClientStatus> opcClientStatuses;

        private List<SyncStatus> syncStatuses;

        private List<ExternalAuditSyncStatus> externalAuditSyncStatuses;

        private List<VaHistoryExternalDbStatus> vaHistoryExternalDbStatuses;

        private List<CloudServiceStatus> cloudServiceStatuses;

        private List<IndicatorStatus> indicatorStatuses;

        /// <summary>
        /// Several categories share the GenericStatus element type, so the category of an entry is
        /// known only from the list that holds it.
        /// </summary>
        private List<GenericStatus> mqttClientStatuses;

        private List<GenericStatus> modbusClientStatuses;

        private List<GenericStatus> gsmModemStatuses;

        /// <summary>
        /// Uses its own DataSourceStatus element type rather than GenericStatus.
        /// </summary>
        private List<DataSourceStatus> dataSourceStatuses;

        private List<GenericStatus> databaseStatuses;

        private List<GenericStatus> serviceStatuses;

        private List<GenericStatus> mailSenderStatuses;

        private List<GenericStatus> externalUserGroupStatuses;

        /// <summary>
        /// A single GenericStatus rather than a list, so only one video sharing service status can
        /// be held at a time.
        /// </summary>
        private GenericStatus videoSharingServiceStatus;

        /// <summary>
        /// Null until assigned; a Dictionary holds at most one code per ResultCodeSource, so
        /// writing a second code for the same key through the indexer replaces the first.
        /// </summary>
        private Dictionary<ResultCodeSource, int> updateConfigResultCodeDict;

        public int ResourceId
        {
            get
            {
                return this.resourceId;
            }
            set
            {
                this.resourceId = value;
            }
        }

        /// <summary>
        /// Returns -1 when never assigned, per the field initializer.
        /// </summary>
        public int RemoteServerId
        {
            get
            {
                return this.remoteServerId;
            }
            set
            {
                this.remoteServerId = value;
            }
        }

        public bool Connected
        {
            get
            {
                return this.connected;
            }
            set
            {
                this.connected = value;
            }
        }

        /// <summary>
        /// 0 when never assigned; the meaning of each code is not defined in this class.
        /// </summary>
        public int ConnectionResult
        {
            get
            {
                return this.connectionResult;
            }
            set
            {
                this.connectionResult = value;
            }
        }

        public double ConnectionTime
        {
            get
            {
                return this.connectionTime;
            }
            set
            {
                this.connectionTime = value;
            }
        }

        public string ConnectionResultText
        {
            get
            {
                return this.connectionResultText;
            }
            set
            {
                this.connectionResultText = value;
            }
        }

        public bool Synchronized
        {
            get
            {
                return this.synchronized;
            }
            set
            {
                this.synchronized = value;
            }
        }

        public int SynchronizationResult
        {
            get
            {
                return this.synchronizationResult;
            }
            set
            {
                this.synchronizationResult = value;
            }
        }

        public string SynchronizationResultText
        {
            get
            {
                return this.synchronizationResultText;
            }
            set
            {
                this.synchronizationResultText = value;
            }
        }

        public int DatabaseVersion
        {
            get
            {
                return this.databaseVersion;
            }
            set
            {
                this.databaseVersion = value;
            }
        }

        public double StatusTime
        {
            get
            {
                return this.statusTime;
            }
            set
            {
                this.statusTime = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes the caller makes
        /// to that list show through this property, and changes made through the getter reach the
        /// caller's list.
        /// </summary>
        public List<DeviceStatus> DeviceStatuses
        {
            get
            {
                return this.deviceStatuses;
            }
            set
            {
                this.deviceStatuses = value;
            }
        }

        public List<ChannelStatus> ChannelStatuses
        {
            get
            {
                return this.channelStatuses;
            }
            set
            {
                this.channelStatuses = value;
            }
        }

        public List<RecordingDiskStatus> RecordingDiskStatuses
        {
            get
            {
                return this.recordingDiskStatuses;
            }
            set
            {
                this.recordingDiskStatuses = value;
            }
        }

        /// <summary>
        /// 0 when never assigned, the same default a real code of 0 would have.
        /// </summary>
        public int ConfigurationUpdateResult
        {
            get
            {
                return this.configurationUpdateResult;
            }
            set
            {
                this.configurationUpdateResult = value;
            }
        }

        public string ConfigurationUpdateResultText
        {
            get
            {
                return this.configurationUpdateResultText;
            }
            set
            {
                this.configurationUpdateResultText = value;
            }
        }

        public TimeSpan ConfigurationLoadingTime
        {
            get
            {
                return this.configurationLoadingTime;
            }
            set
            {
                this.configurationLoadingTime = value;
            }
        }

        public FailoverServerStatus FailoverStatus
        {
            get
            {
                return this.failoverStatus;
            }
            set
            {
                this.failoverStatus = value;
            }
        }

        public int FailoverServerId
        {
            get
            {
                return this.failoverServerId;
            }
            set
            {
                this.failoverServerId = value;
            }
        }

        public int FailoverClusterId
        {
            get
            {
                return this.failoverClusterId;
            }
            set
            {
                this.failoverClusterId = value;
            }
        }

        public Version ProductVersion
        {
            get
            {
                return this.productVersion;
            }
            set
            {
                this.productVersion = value;
            }
        }

        public PerformanceServerStatus PerformanceStatus
        {
            get
            {
                return this.performanceStatus;
            }
            set
            {
                this.performanceStatus = value;
            }
        }

        public List<ReportStatus> ReportStatuses
        {
            get
            {
                return this.reportStatuses;
            }
            set
            {
                this.reportStatuses = value;
            }
        }

        public AccessControlStatuses AccessControlStatuses
        {
            get
            {
                return this.accessControlStatuses;
            }
            set
            {
                this.accessControlStatuses = value;
            }
        }

        public List<OpcClientStatus> OpcClientStatuses
        {
            get
            {
                return this.opcClientStatuses;
            }
            set
            {
                this.opcClientStatuses = value;
            }
        }

        public List<SyncStatus> SyncStatuses
        {
            get
            {
                return this.syncStatuses;
            }
            set
            {
                this.syncStatuses = value;
            }
        }

        public List<ExternalAuditSyncStatus> ExternalAuditSyncStatuses
        {
            get
            {
                return this.externalAuditSyncStatuses;
            }
            set
            {
                this.externalAuditSyncStatuses = value;
            }
        }

        public List<VaHistoryExternalDbStatus> VaHistoryExternalDbStatuses
        {
            get
            {
                return this.vaHistoryExternalDbStatuses;
            }
            set
            {
                this.vaHistoryExternalDbStatuses = value;
            }
        }

        public List<CloudServiceStatus> CloudServiceStatuses
        {
            get
            {
                return this.cloudServiceStatuses;
            }
            set
            {
                this.cloudServiceStatuses = value;
            }
        }

        public List<IndicatorStatus> IndicatorStatuses
        {
            get
            {
                return this.indicatorStatuses;
            }
            set
            {
                this.indicatorStatuses = value;
            }
        }

        public List<GenericStatus> MqttClientStatuses
        {
            get
            {
                return this.mqttClientStatuses;
            }
            set
            {
                this.mqttClientStatuses = value;
            }
        }

        public List<GenericStatus> ModbusClientStatuses
        {
            get
            {
                return this.modbusClientStatuses;
            }
            set
            {
                this.modbusClientStatuses = value;
            }
        }

        public List<GenericStatus> GsmModemStatuses
        {
            get
            {
                return this.gsmModemStatuses;
            }
            set
            {
                this.gsmModemStatuses = value;
            }
        }

        public List<DataSourceStatus> DataSourceStatuses
        {
            get
            {
                return this.dataSourceStatuses;
            }
            set
            {
                this.dataSourceStatuses = value;
            }
        }

        public List<GenericStatus> DatabaseStatuses
        {
            get
            {
                return this.databaseStatuses;
            }
            set
            {
                this.databaseStatuses = value;
            }
        }

        public List<GenericStatus> ServiceStatuses
        {
            get
            {
                return this.serviceStatuses;
            }
            set
            {
                this.serviceStatuses = value;
            }
        }

        public List<GenericStatus> MailSenderStatuses
        {
            get
            {
                return this.mailSenderStatuses;
            }
            set
            {
                this.mailSenderStatuses = value;
            }
        }

        public List<GenericStatus> ExternalUserGroupStatuses
        {
            get
            {
                return this.externalUserGroupStatuses;
            }
            set
            {
                this.externalUserGroupStatuses = value;
            }
        }

        public GenericStatus VideoSharingServiceStatus
        {
            get
            {
                return this.videoSharingServiceStatus;
            }
            set
            {
                this.videoSharingServiceStatus = value;
            }
        }

        /// <summary>
        /// The getter returns the stored dictionary itself, so adding or removing entries through
        /// it changes this status object's contents.
        /// </summary>
        public Dictionary<ResultCodeSource, int> UpdateConfigResultCodeDict
        {
            get
            {
                return this.updateConfigResultCodeDict;
            }
            set
            {
                this.updateConfigResultCodeDict = value;
            }
        }

        /// <summary>
        /// Values start at 1, so the default value 0 of this enum matches no named member.
        /// </summary>
        public enum ResultCodeSource
        {
            ServerConfig = 1,
            NtpServerConfig = 2
        }
    }
}
