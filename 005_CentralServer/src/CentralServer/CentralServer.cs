using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CentralServer
{
    /// <summary>
    /// Mail attachment snapshot overlay position
    /// </summary>
    public enum MailAttacmentOverlayPositionType
    {
        /// <summary>
        /// Upper left corner
        /// </summary>
        [Quanelin.Localization.Display(571)] TopLeft = 0,
        /// <summary>
        /// Upper right corner
        /// </summary>
        [Quanelin.Localization.Display(572)] TopRight = 1,
        /// <summary>
        /// Lower left corner
        /// </summary>
        [Quanelin.Localization.Display(573)] BottomLeft = 2,
        /// <summary>
        /// Lower right corner
        /// </summary>
        [Quanelin.Localization.Display(574)] BottomRight = 3,
        /// <summary>
        /// Top (full width)
        /// </summary>
        [Quanelin.Localization.Display(575)] Top = 4,
        /// <summary>
        /// Bottom (full width)
        /// </summary>
        [Quanelin.Localization.Display(576)] Bottom = 5
    }

    /// <summary>
    /// Mail attachment type
    /// </summary>
    public enum MailAttacmentModes
    {
        /// <summary>
        /// Do not send a picture
        /// </summary>
        None = 0,

        /// <summary>
        /// Send mainstream snapshot
        /// </summary>
        MainstreamSnapshot = 1,
        /// <summary>
        /// Send substream snapshot
        /// </summary>
        SubstreamSnapshot = 2,
    };

    /// <summary>
    /// Export snapshot overlay position
    /// </summary>
    public enum ExportSnapshotOverlayPositionType
    {
        /// <summary>
        /// Upper left corner
        /// </summary>
        [Quanelin.Localization.Display(571)] TopLeft = 0,
        /// <summary>
        /// Upper right corner
        /// </summary>
        [Quanelin.Localization.Display(572)] TopRight = 1,
        /// <summary>
        /// Lower left corner
        /// </summary>
        [Quanelin.Localization.Display(573)] BottomLeft = 2,
        /// <summary>
        /// Lower right corner
        /// </summary>
        [Quanelin.Localization.Display(574)] BottomRight = 3,
        /// <summary>
        /// Top (full width)
        /// </summary>
        [Quanelin.Localization.Display(575)] Top = 4,
        /// <summary>
        /// Bottom (full width)
        /// </summary>
        [Quanelin.Localization.Display(576)] Bottom = 5
    }

    /// <summary>
    /// Export snapshot type
    /// </summary>
    public enum ExportSnapshotType
    {
        /// <summary>
        /// Export snapshot to local file
        /// </summary>
        ExportToLocalFile = 0,

        /// <summary>
        /// Export snapshot via FTP
        /// </summary>
        ExportToFtp = 1
    };

    /// <summary>
    /// Stream type for export snapshot
    /// </summary>
    public enum ExportSnapshotStreamType
    {
        /// <summary>
        /// Export snapshot from mainstream (or edge)
        /// </summary>
        MainstreamSnapshot = 0,

        /// <summary>
        /// Export snapshot from substream
        /// </summary>
        SubstreamSnapshot = 2
    };

    /// <summary>
    /// Type of database on the server
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// Databse that stores the server configuration
        /// </summary>
        Configuration = 0,
        /// <summary>
        /// Database that stores tag values
        /// </summary>
        Tags = 1
    }

    /// <summary>
    /// Media source type
    /// </summary>
    public enum DataSourceTypes
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// COM-port
        /// </summary>
        ComPort = 1,
        /// <summary>
        /// TCP connection
        /// </summary>
        Tcp = 2,
        /// <summary>
        /// UDP connection
        /// </summary>
        Udp = 3,
        /// <summary>
        /// RPC API
        /// </summary>
        Api = 4,
    };

    /// <summary>
    /// Data source profile types
    /// </summary>
    public enum DataSourceProfileTypes
    {
        /// <summary>
        /// Unknows
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// POS-terinal profile
        /// </summary>
        Pos = 1
    };

    /// <summary>
    /// IP network server search listener
    /// </summary>
    public interface INetworkServerSearchHandler
    {
        /// <summary>
        /// Server was found
        /// </summary>
        /// <param name="server"></param>
        void OnServerSearchProgress(FoundNetworkServer server);
    }

    /// <summary>
    /// IP network devices search listener
    /// </summary>
    public interface INetworkDevicesSearchHandler
    {
        /// <summary>
        /// Called on search progress 
        /// </summary>
        /// <param name="percent">Progress percent 0..100</param>
        void OnProgress(int percent, List<NetworkDevicesSearchDevice> list);

        /// <summary>
        /// Called when search complete 
        /// </summary>
        /// <param name="errorCode">All is ok if error code is zero</param>
        /// <param name="list"></param>
        void OnComplete(int errorCode, List<NetworkDevicesSearchDevice> list);
    }

    /// <summary>
    /// Failover cluster server status
    /// </summary>
    public enum FailoverServerStatus
    {
        /// <summary>
        /// Unknown (should be ignored!)
        /// </summary>
        [Quanelin.Localization.Display(148)]
        Unknown = 0,
        /// <summary>
        /// Not in cluster (cannot be)
        /// </summary>
        [Quanelin.Localization.Display(149)]
        NotInCluster = 1,
        /// <summary>
        /// Waiting database synchronization (only if cloud server)
        /// </summary>
        [Quanelin.Localization.Display(150)]
        WaitForDBSync = 2,
        /// <summary>
        /// Service suspended by failover
        /// </summary>
        [Quanelin.Localization.Display(151)]
        SuspendedByFailover = 3,
        /// <summary>
        /// Ready for replacement
        /// </summary>
        [Quanelin.Localization.Display(154)]
        Ready = 4,
        /// <summary>
        /// Running and joined, but not an issue server and not a substitute
        /// </summary>
        [Quanelin.Localization.Display(153)]
        Normal = 5,
        /// <summary>
        /// Running and joined, and acting as a substitute
        /// </summary>
        [Quanelin.Localization.Display(152)]
        Substitute = 6
    }

    /// <summary>
    /// Host ping handler
    /// </summary>
    public interface IHostPingHandler
    {
        /// <summary>
        /// Host ping complete
        /// </summary>
        /// <param name="response"></param>
        void OnHostPingComplete(HostPingResponse response);
    }

    /// <summary>
    /// Video codec
    /// </summary>
    public enum ImageCodec
    {
        /// <summary>
        /// Invalid
        /// </summary>
        [Display(Name = "")]
        Invalid = 0,
        /// <summary>
        /// H.264
        /// </summary>
        [Display(Name = "H.264")]
        H264 = 877156428,
        /// <summary>
        /// H.263
        /// </summary>
        [Display(Name = "H.263")]
        H263 = 860379212,
        /// <summary>
        /// MPEG4
        /// </summary>
        [Display(Name = "MPEG4")]
        Mpeg4 = 877484108,
        /// <summary>
        /// MPEG2
        /// </summary>
        [Display(Name = "MPEG2")]
        Mpeg2 = 843929676,
        /// <summary>
        /// MxPEG
        /// </summary>
        [Display(Name = "MxPEG")]
        MxPeg = 1481463884,
        /// <summary>
        /// JPEG
        /// </summary>
        [Display(Name = "JPEG")]
        LegacyJpeg = 1347049548,
        /// <summary>
        /// Motion JPEG
        /// </summary>
        [Display(Name = "JPEG")]
        JPEG = 1195724874,
        /// <summary>
        /// H.265
        /// </summary>
        [Display(Name = "H.265")]
        H265 = 893933644,
        /// <summary>
        /// VP8
        /// </summary>
        [Display(Name = "VP8")]
        Vp8 = 945182796,
        /// <summary>
        /// YV12 (YUV420p)
        /// </summary>
        [Display(Name = "YV12")]
        YV12 = 842094169,
        /// <summary>
        /// YUY2 (YUV422)
        /// </summary>
        [Display(Name = "YUY2")]
        Yuy2 = 844715353,
        /// <summary>
        /// BGRA
        /// </summary>
        [Display(Name = "BRGA")]
        BGRA = 1095193154,
        /// <summary>
        /// RGB
        /// </summary>
        [Display(Name = "RGB")]
        RGB = 541214546,
        /// <summary>
        /// BGR
        /// </summary>
        [Display(Name = "BGR")]
        Bgr = 542263106,
        /// <summary>
        /// AV1
        /// </summary>
        [Display(Name = "AV1")]
        Av1 = 826366028,
    };

    /// <summary>
    /// Stream type for video
    /// </summary>
    public enum ChannelStreamType
    {
        /// <summary>
        /// Unknown (should be ignored!)
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Mainstream or edge
        /// </summary>
        [Quanelin.Localization.Display(866)]
        Main = 0,
        /// <summary>
        /// Substream
        /// </summary>
        [Quanelin.Localization.Display(867)]
        SubStream = 1,
        /// <summary>
        /// Edge recording
        /// </summary>
        [Quanelin.Localization.Display(868)]
        Edge = 2
    };

    /// <summary>
    /// Motion detector mode
    /// </summary>
    public enum MotionDetectorModes
    {
        /// <summary>
        /// Disabled
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// Hardware (HW)
        /// </summary>
        Hardware = 1,
        /// <summary>
        /// Software (high precision)
        /// </summary>
        SoftwareHP = 2,
        /// <summary>
        /// Software (high performance)
        /// </summary>
        SoftwareHA = 3,
    };

    /// <summary>
    /// Audio input type
    /// </summary>
    public enum AudioInputType
    {
        /// <summary>
        /// Disabled
        /// </summary>
        [Quanelin.Localization.Display(593)]
        None = 0,
        /// <summary>
        /// Built-in microphone
        /// </summary>
        [Quanelin.Localization.Display(594)]
        Internal = 1,
        /// <summary>
        /// Builb-in line input
        /// </summary>
        [Quanelin.Localization.Display(596)]
        Attached = 2,
        /// <summary>
        /// External capture device
        /// </summary>
        [Quanelin.Localization.Display(595)]
        External = 3,
    }

    /// <summary>
    /// Event actions
    /// </summary>
    public enum ActionTypes
    {
        /// <summary>
        /// Invalid
        /// </summary>
        [Quanelin.Localization.Display(188)]
        Unknown = 0,
        /// <summary>
        /// Start recording
        /// </summary>
        [Quanelin.Localization.Display(207)]
        [Object(ActionCategory.Recording)]
        GenerateAlalrm = 1,
        /// <summary>
        /// Start recording substream
        /// </summary>
        [Quanelin.Localization.Display(208)]
        [Object(ActionCategory.Recording)]
        GenerateAlalrmSubStream = 11,

        /// <summary>
        /// Start PTZ-preset
        /// </summary>
        [Quanelin.Localization.Display(209, 666)]
        [Object(ActionCategory.ChannelRelated)]
        ActivatePTZPreset = 2,

        /// <summary>
        /// Apply recording profile
        /// </summary>
        [Quanelin.Localization.Display(210, 680)]
        [Object(ActionCategory.Recording)]
        ActivateRecordingProfile = 3,
        /// <summary>
        /// Apply recording profile to substream
        /// </summary>
        [Quanelin.Localization.Display(211, 681)]
        [Object(ActionCategory.Recording)]
        ActivateRecordingProfileSubStream = 12,

        /// <summary>
        /// Send global event
        /// </summary>
        [Quanelin.Localization.Display(212)]
        SendGlobalEvent = 4,

        /// <summary>
        /// Set condition
        /// </summary>
        [Quanelin.Localization.Display(213)]
        SetCondition = 5,
        /// <summary>
        /// Unset condition
        /// </summary>
        [Quanelin.Localization.Display(214)]
        UnsetCondition = 6,

        /// <summary>
        /// Write to common application log on remote server
        /// </summary>
        [Quanelin.Localization.Display(215, 672)]
        [Object(ActionCategory.Logging)]
        WriteToApplicationLog = 7,
        /// <summary>
        /// Write to audit log on remote server
        /// </summary>
        [Quanelin.Localization.Display(216, 673)]
        [Object(ActionCategory.Logging)]
        WriteToAuditLog = 15,

        /// <summary>
        /// Control DO on remote device channel
        /// </summary>
        [Quanelin.Localization.Display(217, 667)]
        [Object(ActionCategory.ChannelRelated)]
        ControlDigitalOutput = 8,

        /// <summary>
        /// Run executable program with optional custom parameters on server 
        /// </summary>
        [Quanelin.Localization.Display(218, 683)]
        RunProgram = 9,

        /// <summary>
        /// Send mail using configured mail server(s)
        /// </summary>
        [Quanelin.Localization.Display(219, 676)]
        [Object(ActionCategory.Notifications)]
        SendMail = 10,

        /// <summary>
        /// Send mail with snapshot attachment using configured mail server(s)
        /// </summary>
        [Quanelin.Localization.Display(239, 678)]
        [Object(ActionCategory.Notifications)]
        SendMailAndSnapshot = 20,

        /// <summary>
        /// Send SMS using gsm modem pool
        /// </summary>
        [Quanelin.Localization.Display(748, 749)]
        [Object(ActionCategory.Notifications)]
        SendSms = 34,

        /// <summary>
        /// Popup object on top of all other windows
        /// </summary>
        [Quanelin.Localization.Display(220, 675)]
        [Object(ActionCategory.Notifications)]
        PopupObject = 13,

        /// <summary>
        /// Highlight object on GIS map
        /// </summary>
        [Quanelin.Localization.Display(221, 674)]
        [Object(ActionCategory.Notifications)]
        HighlightOnMap = 14,

        /// <summary>
        /// HTTP request to specified entry point
        /// </summary>
        [Quanelin.Localization.Display(222, 684)]
        SendHttpRequest = 16,

        /// <summary>
        /// Send SNMP trap
        /// </summary>
        [Quanelin.Localization.Display(223, 685)]
        SnmpTrap = 17,

        /// <summary>
        /// Create bookmark
        /// </summary>
        [Quanelin.Localization.Display(237, 682)]
        [Object(ActionCategory.Recording)]
        CreateBookmark = 18,

        /// <summary>
        /// Send event that ouccur on server to client
        /// </summary>
        [Quanelin.Localization.Display(238, 677)]
        [Object(ActionCategory.Notifications)]
        SendEventToClient = 19,

        /// <summary>
        /// Call external service
        /// </summary>
        [Quanelin.Localization.Display(242, 671)]
        ExternalService = 21,

        /// <summary>
        /// Export snapshot attachment using configured server(s)
        /// </summary>
        [Quanelin.Localization.Display(443, 668)]
        [Object(ActionCategory.ChannelRelated)]
        ExportSnapshot = 22,

        /// <summary>
        /// Start audio output
        /// </summary>
        [Quanelin.Localization.Display(500, 669)]
        [Object(ActionCategory.ChannelRelated)]
        StartAudioOutput = 23,
        /// <summary>
        /// Stop audio output
        /// </summary>
        [Quanelin.Localization.Display(501, 670)]
        [Object(ActionCategory.ChannelRelated)]
        StopAudioOutput = 24,


        /// <summary>
        /// Increments software counter
        /// </summary>
        [Quanelin.Localization.Display(503)]
        IncrementSoftwareCounter = 25,
        /// <summary>
        /// Decrements software counter
        /// </summary>
        [Quanelin.Localization.Display(504)]
        DecrementSoftwareCounter = 26,
        /// <summary>
        /// Resets software counter
        /// </summary>
        [Quanelin.Localization.Display(505)]
        ResetSoftwareCounter = 27,

        /// <summary>
        /// Bolid Orion camera control
        /// </summary>
        [Quanelin.Localization.Display(611)]
        [Object(ActionCategory.Bolid)]
        BolidOrionCamera = 28,

        /// <summary>
        /// Access control
        /// </summary>
        [Quanelin.Localization.Display(515, 665)]
        [Object(ActionCategory.AccessControl)]
        ManageAccessControlDoor = 29,

        /// <summary>
        /// Control OPC client level behavior
        /// </summary>
        [Quanelin.Localization.Display(517, 679)]
        OpcClient = 30,

        /// <summary>
        /// Changes indicator state
        /// </summary>
        [Quanelin.Localization.Display(612)]
        [Object(ActionCategory.Notifications)]
        ChangeIndicatorState = 31,

        /// <summary>
        /// Call a specified action on channel
        /// </summary>
        [Quanelin.Localization.Display(700, 701)]
        [Object(ActionCategory.ChannelRelated)]
        ChannelAction = 32,

        /// <summary>
        /// Start PTZ tour
        /// </summary>
        [Quanelin.Localization.Display(702, 703)]
        [Object(ActionCategory.ChannelRelated)]
        ActivatePTZTour = 33,

        /// <summary>
        /// MQTT client control
        /// </summary>
        [Quanelin.Localization.Display(760, 761)]
        [Object(ActionCategory.Notifications)]
        MqttClient = 35,

        /// <summary>
        /// Enable/disable a device channel
        /// </summary>
        [Quanelin.Localization.Display(774)]
        EnableDisableDeviceChannel = 36,

        /// <summary>
        /// Enable/disable a video analytics on a device channel
        /// </summary>
        [Quanelin.Localization.Display(894)]
        EnableDisableDeviceChannelVa = 37,

        /// <summary>
        /// Modbus client control
        /// </summary>
        [Quanelin.Localization.Display(906, 907)]
        [Object(ActionCategory.Notifications)]
        ModbusClient = 38,

        /// <summary>
        /// Access control zone
        /// </summary>
        [Quanelin.Localization.Display(934, 935)]
        [Object(ActionCategory.AccessControl)]
        ManageAccessControlZone = 39,

        /// <summary>
        /// Access control partition
        /// </summary>
        [Quanelin.Localization.Display(936, 937)]
        [Object(ActionCategory.AccessControl)]
        ManageAccessControlPartition = 40,

        /// <summary>
        /// Access control output
        /// </summary>
        [Quanelin.Localization.Display(938, 939)]
        [Object(ActionCategory.AccessControl)]
        ManageAccessControlOutput = 41,

        /// <summary>
        /// Access control system
        /// </summary>
        [Quanelin.Localization.Display(951, 952)]
        [Object(ActionCategory.AccessControl)]
        ManageAccessControlSystem = 42,
    };

    /// <summary>
    /// Channel access control info
    /// </summary>
    public interface IAccessControlItem
    {
        /// <summary>
        /// Numeric key of the access control entry. It has the same int shape as ChannelId, so keep
        /// the two apart when filling or copying an item.
        /// </summary>
        int AccessControlId { get; set; }
        /// <summary>
        /// Id of the device channel this access control entry is bound to.
        /// </summary>
        int ChannelId { get; set; }
        /// <summary>
        /// Kept as a string, unlike the two int ids above, so compare it as text rather than
        /// parsing it as a number.
        /// </summary>
        string SystemId { get; set; }
    }

    /// <summary>
    /// License features (bit mask) #1
    /// </summary>
    [Flags]
    public enum LicenseFeatures
    {
        /// <summary>
        /// No features enabled (unlimited evaluation)
        /// </summary>
        None = 0,

        /// <summary>
        /// GIS maps
        /// </summary>
        Maps = 0x00000001,

        /// <summary>
        /// Video analytics
        /// </summary>
        Vca = 0x00000002,

        /// <summary>
        /// Capture-boards
        /// </summary>
        CaptureBoards = 0x00000004,

        /// <summary>
        /// Fail-over cluster
        /// </summary>
        Failover = 0x00000008,

        /// <summary>
        /// Archive replication
        /// </summary>
        ArchiveReplication = 0x00000010,

        /// <summary>
        /// Folders
        /// </summary>
        Folders = 0x00000020,

        /// <summary>
        /// AD/LDAP
        /// </summary>
        AdLdap = 0x00000040,

        /// <summary>
        /// Multicast
        /// </summary>
        Multicast = 0x00000080,

        /// <summary>
        /// Visual groups
        /// </summary>
        VisualGroups = 0x00000100,

        /// <summary>
        /// Events and actions
        /// </summary>
        EventsActions = 0x00000200,

        /// <summary>
        /// External services
        /// </summary>
        ExternalServices = 0x00000400,
        
        /// <summary>
        /// Nedap AEOS controller driver
        /// </summary>
        NedapAeos = 0x00002000,

        /// <summary>
        /// Update subscription
        /// </summary>
        SubscriptionEnabled = 0x00004000,

        /// <summary>
        /// Physical security interconnection system
        /// </summary>
        PhysicalSecurity = 0x00008000,
    };

    /// <summary>
    /// License features #2
    /// </summary>
    public enum LicenseFeatures2
    {
        /// <summary>
        /// No features enabled
        /// </summary>
        None = 0,
    };

    /// <summary>
    /// Initial server configuration
    /// </summary>
    public enum LocalConfigServerMode
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Central Server mode 
        /// </summary>
        CentralServer = 1,
        /// <summary>
        /// Recording Server (Local Storage Controllre) mode 
        /// </summary>
        RecordingServer = 2,
    };

    /// <summary>
    /// Client unit type
    /// </summary>
    public enum ClientUnitType
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Web page
        /// </summary>
        WebPage = 1,
    };

    /// <summary>
    /// Audio visual mount surface
    /// </summary>
    public enum MountTypes
    {
        /// <summary>
        /// Wall mount
        /// </summary>
        [Quanelin.Localization.Display(591)]
        Wall = 0,
        /// <summary>
        /// Ceiling mount
        /// </summary>
        [Quanelin.Localization.Display(590)]
        Ceiling = 1,
        /// <summary>
        /// Floor mount
        /// </summary>
        [Quanelin.Localization.Display(592)]
        Floor = 2,
    };

    /// <summary>
    /// Configuration test request type
    /// </summary>
    public enum ConfigurationTestRequestType
    {
        /// <summary>
        /// Call test action
        /// </summary>
        Test = 0,
        /// <summary>
        /// Revert condition state from origin to produced
        /// </summary>
        Reset = 1,
    }

    /// <summary>
    /// Available installation packages
    /// </summary>
    public enum InstallationPackages
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 32-bit console software
        /// </summary>
        Console32 = 1,
        /// <summary>
        /// 64-bit console software
        /// </summary>
        Console64 = 2,
        /// <summary>
        /// 32-bit monitor software
        /// </summary>
        Monitor32 = 3,
        /// <summary>
        /// 64-bit monitor software
        /// </summary>
        Monitor64 = 4,
        /// <summary>
        /// 32-bit recording server software
        /// </summary>
        Recording32 = 5,
        /// <summary>
        /// 64-bit recording server software
        /// </summary>
        Recording64 = 6,
        /// <summary>
        /// 32-bit recording server hotfix
        /// </summary>
        Hotfix32 = 8,
        /// <summary>
        /// 64-bit recording server hotfix
        /// </summary>
        Hotfix64 = 9,
    }

    /// <summary>
    /// Installation task comand codes
    /// </summary>
    public enum InstallationTaskCommands
    {
        /// <summary>
        /// Download
        /// </summary>
        Download = 1,
        /// <summary>
        /// Cancel
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// Install
        /// </summary>
        Install = 3
    }

    /// <summary>
    /// Installation task states
    /// </summary>
    public enum InstallationStates
    {
        /// <summary>
        /// Idle
        /// </summary>
        [Quanelin.Localization.Display(737)]
        Idle = 0,
        /// <summary>
        /// Sending command 
        /// </summary>
        [Quanelin.Localization.Display(731)]
        SendingCommand = 1,
        /// <summary>
        /// Downloading installers
        /// </summary>
        [Quanelin.Localization.Display(732)]
        Downloading = 4,
        /// <summary>
        /// Ready for installation
        /// </summary>
        [Quanelin.Localization.Display(733)]
        ReadyForInstall = 5,
        /// <summary>
        /// Installing updates
        /// </summary>
        [Quanelin.Localization.Display(734)]
        Installing = 6,
        /// <summary>
        /// Installation completed
        /// </summary>
        [Quanelin.Localization.Display(735)]
        InstallationComplete = 7,
        /// <summary>
        /// Restarting updaters and applications
        /// </summary>
        [Quanelin.Localization.Display(736)]
        Rebooting = 8,
        /// <summary>
        /// Search for available update
        /// </summary>
        [Quanelin.Localization.Display(730)]
        CheckingForUpdates = 9,
        /// <summary>
        /// Waiting for updater to reconnect after its restart
        /// </summary>
        [Quanelin.Localization.Display(1030)]
        WaitingNewUpdaterConnection = 10
    }

    /// <summary>
    /// Type of the user license
    /// </summary>
    public enum LicenseTypes
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Free with Full HD resolution (stand-alone server)
        /// </summary>
        FreeFullHd = 1,
        /// <summary>
        /// Stand-alone server
        /// </summary>
        Standalone = 2,
        /// <summary>
        /// Global license (includes user certificate)
        /// </summary>
        Global = 3
    };

    /// <summary>
    /// License model
    /// </summary>
    public enum ModelLicenses
    {
        /// <summary>
        /// No license
        /// </summary>
        None = 0,
        /// <summary>
        /// Model licenses are grouped by number range: this block starts at 101, the next at 1001.
        /// Stored values must not be renumbered.
        /// </summary>
        CrossLinkBasic = 101,
        /// <summary>
        /// Sits next to CrossLinkBasic. The two are separate license values, not bit flags, so they
        /// cannot be combined.
        /// </summary>
        CrossLinkAdvanced = 102,
        /// <summary>
        /// Named by License.GetModelLicenseName; its number is not in the source, 103 continues
        /// the block of CrossLinkBasic and CrossLinkAdvanced.
        /// </summary>
        CrossWalk = 103,
        /// <summary>
        /// Starts the 1000+ block. The numbering has gaps (1002 to 1004 are not used here), so do
        /// not assume a contiguous range when checking validity.
        /// </summary>
        LeicaBLKAdvanced = 1001,
        /// <summary>
        /// Value 1005 follows the gap after 1001.
        /// </summary>
        CameraInteractiveWebPage = 1005,
        /// <summary>
        /// Value 1006.
        /// </summary>
        CameraInteractiveVnc = 1006,
        /// <summary>
        /// Value 1007. It is the highest value defined, but because of the gaps a range check
        /// against it alone would also accept numbers that are not valid.
        /// </summary>
        ClientInteractiveWebPage = 1007,
    };

    /// <summary>
    /// Server manager permissions
    /// </summary>
    public enum AdminPermissions
    {
        /// <summary>
        /// Folders
        /// </summary>
        [Quanelin.Localization.Display(954)]
        ManageFolders = 0,
        /// <summary>
        /// Server management, configuration and monitor
        /// </summary>
        [Quanelin.Localization.Display(471)]
        ManageServers = 1,
        /// <summary>
        /// User and user group management
        /// </summary>
        [Quanelin.Localization.Display(473)]
        ManageUsers = 2,
        /// <summary>
        /// User permission wizard access
        /// </summary>
        [Quanelin.Localization.Display(476)]
        ManagePermissions = 3,
        /// <summary>
        /// Visual group management
        /// </summary>
        [Quanelin.Localization.Display(475)]
        ManageVisualGroups = 4,
        /// <summary>
        /// User button management
        /// </summary>
        [Quanelin.Localization.Display(474)]
        ManageUserButtons = 5,
        /// <summary>
        /// Media source management
        /// </summary>
        [Quanelin.Localization.Display(477)]
        ManageDataSources = 6,
        /// <summary>
        /// GIS map management
        /// </summary>
        [Quanelin.Localization.Display(478)]
        ManageMaps = 7,
        /// <summary>
        /// External service management
        /// </summary>
        [Quanelin.Localization.Display(479)]
        ManageExternalServices = 9,
        /// <summary>
        /// IP network management
        /// </summary>
        [Quanelin.Localization.Display(480)]
        ManageNetworks = 8,
        /// <summary>
        /// Layout template management
        /// </summary>
        [Quanelin.Localization.Display(481)]
        ManageLayoutTemplates = 10,
        /// <summary>
        /// Window layout management
        /// </summary>
        [Quanelin.Localization.Display(482)]
        ManageLayouts = 11,
        /// <summary>
        /// Video wall management
        /// </summary>
        [Quanelin.Localization.Display(483)]
        ManageVideowalls = 12,
        /// <summary>
        /// Device management
        /// </summary>
        [Quanelin.Localization.Display(484)]
        ManageDevices = 13,
        /// <summary>
        /// Device channel management
        /// </summary>
        [Quanelin.Localization.Display(485)]
        ManageDeviceChannels = 14,
        /// <summary>
        /// Recording condition management
        /// </summary>
        [Quanelin.Localization.Display(486)]
        ManageRecording = 15,
        /// <summary>
        /// Shared channels management
        /// </summary>
        [Quanelin.Localization.Display(487)]
        ManageSharedChannels = 16,
        /// <summary>
        /// Event rules management
        /// </summary>
        [Quanelin.Localization.Display(488)]
        ManageEventActionRules = 17,
        /// <summary>
        /// Audit journal viewer
        /// </summary>
        [Quanelin.Localization.Display(489)]
        AccessAuditLog = 18,
        /// <summary>
        /// Event history viewer
        /// </summary>
        [Quanelin.Localization.Display(490)]
        AccessMonitoring = 19,
        /// <summary>
        /// Automatic backup
        /// </summary>
        [Quanelin.Localization.Display(491)]
        ManageAutoBackup = 20,
        /// <summary>
        /// Remote upgrade
        /// </summary>
        [Quanelin.Localization.Display(492)]
        RemoteUpgrade = 21,
        /// <summary>
        /// Import configuration
        /// </summary>
        [Quanelin.Localization.Display(493)]
        ImportConfiguration = 22,
        /// <summary>
        /// Start configuration wizard
        /// </summary>
        [Quanelin.Localization.Display(494)]
        StartWizard = 23,
        /// <summary>
        /// Create archive backup
        /// </summary>
        [Quanelin.Localization.Display(495)]
        BackupArchive = 24,
        /// <summary>
        /// Access to access control
        /// </summary>
        [Quanelin.Localization.Display(513)]
        ManageAccessControl = 27,
        /// <summary>
        /// Report management
        /// </summary>
        [Quanelin.Localization.Display(509)]
        ManageReports = 25,
        /// <summary>
        /// Mail server management
        /// </summary>
        [Quanelin.Localization.Display(512)]
        ManageMailServers = 26,
        /// <summary>
        /// OPC client management
        /// </summary>
        [Quanelin.Localization.Display(524)]
        ManageOpcClients = 28,
        /// <summary>
        /// Remote mobile and web client management
        /// </summary>
        [Quanelin.Localization.Display(719)]
        ManageClientUnits = 29,
        /// <summary>
        /// GSM modems
        /// </summary>
        [Quanelin.Localization.Display(786)]
        ManageGsmModems = 32,
        /// <summary>
        /// MQTT client management
        /// </summary>
        [Quanelin.Localization.Display(787)]
        ManageMqttClients = 33,
        /// <summary>
        /// Quick access items management
        /// </summary>
        [Quanelin.Localization.Display(877)]
        ManageQuickAccessItems = 34,
        /// <summary>
        /// Schedules management
        /// </summary>
        [Quanelin.Localization.Display(893)]
        ManageSchedules = 35,
        /// <summary>
        /// Modbus client management
        /// </summary>
        [Quanelin.Localization.Display(903)]
        ManageModbusClients = 36,
        /// <summary>
        /// ONVIF server management
        /// </summary>
        [Quanelin.Localization.Display(914)]
        ManageOnvifServers = 37,
        /// <summary>
        /// Shared video management
        /// </summary>
        [Quanelin.Localization.Display(948)]
        ManageSharedVideo = 38,
        /// <summary>
        /// Control panel management
        /// </summary>
        [Quanelin.Localization.Display(1019)]
        ManageControlPanels = 39,
    }

    /// <summary>
    /// Global user permissions (common for all configured servers)
    /// </summary>
    public enum GlobalUserPermissions
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = -1,
        /// <summary>
        /// Login via monitor
        /// </summary>
        [Quanelin.Localization.Display(497)]
        LoginViaMonitor = 1,
        /// <summary>
        /// Login via built-in HTTP server
        /// </summary>
        [Quanelin.Localization.Display(496)]
        LoginViaHttp = 2,
        /// <summary>
        /// Login as mobile client
        /// </summary>
        [Quanelin.Localization.Display(498)]
        LoginViaMobile = 3,
        /// <summary>
        /// Login via RTSP client
        /// </summary>
        [Quanelin.Localization.Display(897)]
        LoginViaRtsp = 4,
        /// <summary>
        /// Ignore login limit in monitor
        /// </summary>
        [Quanelin.Localization.Display(577)]
        IgnoreLoginReasonMonitor = 31,
        /// <summary>
        /// Ignore two factor authentication in monitor
        /// </summary>
        [Quanelin.Localization.Display(746)]
        DisableTwoFactorAuth = 30,
        /// <summary>
        /// Hide watermark
        /// </summary>
        [Quanelin.Localization.Display(892)]
        DisableOsdWatermark = 29,
    };

    /// <summary>
    /// Central server object types
    /// </summary>
    public enum CSObjectTypes
    {
        /// <summary>
        /// User (Security subject)
        /// </summary>
        User = 10,
        /// <summary>
        /// User group (Security subject)
        /// </summary>
        UserGroup = 11,
        /// <summary>
        /// LDAP user group
        /// </summary>
        UserGroupLdap = 12,
        /// <summary>
        /// Central Server server
        /// </summary>
        Server = 1,
        /// <summary>
        /// Central Server group
        /// </summary>
        ServerGroup = 2,
        /// <summary>
        /// Hardware device
        /// </summary>
        Device = 30,
        /// <summary>
        /// Hardware device group
        /// </summary>
        DeviceGroup = 31,
        /// <summary>
        /// Device channel
        /// </summary>
        Channel = 20,
        /// <summary>
        /// Remote group of device channels
        /// </summary>
        ChannelGroup = 21,
        /// <summary>
        /// Remote device channel (not saved in server configuration)
        /// </summary>
        ChannelItem = 10020,
        /// <summary>
        /// Grouping relation
        /// </summary>
        Relation = 10002,
        /// <summary>
        /// Access permission
        /// </summary>
        Permission = 10003,
        /// <summary>
        /// Scheduled access permission
        /// </summary>
        ScheduledPermission = 10027,
        /// <summary>
        /// Communication channel
        /// </summary>
        Connection = 10004,
        /// <summary>
        /// Resource tree item
        /// </summary>
        Resource = 9998,
        /// <summary>
        /// Recording profile
        /// </summary>
        RecordingProfile = 40,
        /// <summary>
        /// Device recording configuration
        /// </summary>
        RecordingConfig = 41,
        /// <summary>
        /// Recording scheudle
        /// </summary>
        RecordingSchedule = 50,
        /// <summary>
        /// Recording schedule entry
        /// </summary>
        RecordingScheduleItem = 10008,
        /// <summary>
        /// User personal recording schedule
        /// </summary>
        UserCalendar = 51,
        /// <summary>
        /// Event
        /// </summary>
        Event = 70,
        /// <summary>
        /// Action
        /// </summary>
        Action = 71,
        /// <summary>
        /// Event rule
        /// </summary>
        EventActionRule = 10010,
        /// <summary>
        /// Map objects
        /// </summary>
        Map = 72,
        /// <summary>
        /// Geographical maps
        /// </summary>
        GeoMap = 69,
        /// <summary>
        /// Map group
        /// </summary>
        MapGroup = 76,
        /// <summary>
        /// Map item
        /// </summary>
        MapItem = 10012,
        /// <summary>
        /// Vision element (map picture)
        /// </summary>
        BinaryData = 10013,
        /// <summary>
        /// Global event condition 
        /// </summary>
        GlobalEvent = 75,
        /// <summary>
        /// Event condition
        /// </summary>
        EventCondition = 73,
        /// <summary>
        /// Event schedule
        /// </summary>
        EventSchedule = 74,
        /// <summary>
        /// Event schedule entry
        /// </summary>
        EventScheduleItem = 10011,
        /// <summary>
        /// Mail Server
        /// </summary>
        MailServer = 77,
        /// <summary>
        /// GSM modem (pool)
        /// </summary>
        GsmModem = 121,
        /// <summary>
        /// MQTT client
        /// </summary>
        MqttClient = 122,
        /// <summary>
        /// Modbus client
        /// </summary>
        ModbusClient = 124,
        /// <summary>
        /// ONVIF server
        /// </summary>
        OnvifServer = 500,
        /// <summary>
        /// ONVIF server channel (not saved in server configuration)
        /// </summary>
        OnvifServerChannel = 10023,
        /// <summary>
        /// Failover cluster
        /// </summary>
        FailoverCluster = 79,
        /// <summary>
        /// Layout template
        /// </summary>
        LayoutTemplate = 78,
        /// <summary>
        /// Device hardware model
        /// </summary>
        DeviceModel = 10006,
        /// <summary>
        /// Custom visual subscription group
        /// </summary>
        VisualGroup = 90,
        /// <summary>
        /// Layout
        /// </summary>
        Layout = 53,
        /// <summary>
        /// Layout grouping for cycle rotation
        /// </summary>
        LayoutGroup = 54,
        /// <summary>
        /// Local area network
        /// </summary>
        Network = 80,
        /// <summary>
        /// Video wall
        /// </summary>
        VideoWall = 100,
        /// <summary>
        /// Mobile device macro button
        /// </summary>
        UserButton = 101,
        /// <summary>
        /// Video wall grouping for cycle rotation
        /// </summary>
        VideoWallGroup = 102,
        /// <summary>
        /// User button grouping
        /// </summary>
        UserButtonGroup = 103,
        /// <summary>
        /// Storage settings
        /// </summary>
        ServerStorage = 10014,
        /// <summary>
        /// External service
        /// </summary>
        ExternalService = 104,
        /// <summary>
        /// External service grouping
        /// </summary>
        ExternalServiceGroup = 105,
        /// <summary>
        /// Policies
        /// </summary>
        Policies = 10015,
        /// <summary>
        /// Shared channel
        /// </summary>
        SharedChannel = 10016,
        /// <summary>
        /// Media source
        /// </summary>
        DataSource = 107,
        /// <summary>
        /// Media source profile
        /// </summary>
        DataSourceProfile = 108,
        /// <summary>
        /// User profile
        /// </summary>
        UserProfile = 10017,
        /// <summary>
        /// Statistics counter
        /// </summary>
        Counter = 109,
        /// <summary>
        /// Video analytics counter
        /// </summary>
        VcaCounter = 118,
        /// <summary>
        /// Custom report
        /// </summary>
        Report = 110,
        /// <summary>
        /// Access control door
        /// </summary>
        Door = 111,
        /// <summary>
        /// Access control
        /// </summary>
        AccessControl = 112,
        /// <summary>
        /// Bolid Orion controller 
        /// </summary>
        BolidOrion = 113,
        /// <summary>
        /// OPC client
        /// </summary>
        OpcClient = 114,
        /// <summary>
        /// HTTPS certificate
        /// </summary>
        HttpsCertificate = 115,
        /// <summary>
        /// Archive storage directory
        /// </summary>
        StorageDirectory = 10018,
        /// <summary>
        /// Directory storage extention key
        /// </summary>
        DirectoryKey = 10019,
        /// <summary>
        /// Indicator
        /// </summary>
        Indicator = 117,
        /// <summary>
        /// Global variable
        /// </summary>
        Variable = 119,
        /// <summary>
        /// Time series databse
        /// </summary>
        ExternalDatabase = 10021,
        /// <summary>
        /// Remote client
        /// </summary>
        ClientUnit = 200,
        /// <summary>
        /// Remote client group
        /// </summary>
        ClientUnitGroup = 202,
        /// <summary>
        /// Tag for matching data
        /// </summary>
        Tag = 300,
        /// <summary>Reserved. Not for use!</summary>
        SubjectLpr = 301,
        /// <summary>Reserved. Not for use!</summary>
        SubjectFr = 302,
        /// <summary>Reserved. Not for use!</summary>
        AuthNotification = 120,
        /// <summary>Reserved. Not for use!</summary>
        DataChannel = 400,
        /// <summary>Reserved. Not for use!</summary>
        DataChannelGroup = 401,
        /// <summary>Reserved. Not for use!</summary>
        TimeSeriesDatabase = 402,
        /// <summary>Reserved. Not for use!</summary>
        OAuth2AuthProvider = 123,
        /// <summary>
        /// Quick access item
        /// </summary>
        QuickAccessItem = 10022,
        /// <summary>
        /// Resource icon encoding paramaters
        /// </summary>
        ResourceIcon = 10024,
        /// <summary>
        /// Relation between resource and folder
        /// </summary>
        ResourceFolderRelation = 10025,
        /// <summary>
        /// Relation between user and folder
        /// </summary>
        UserFolderRelation = 10026,
        /// <summary>
        /// Folder 
        /// </summary>
        Folder = 60,

        /// <summary>Reserved. Not for use!</summary>
        Zone = 404,
        /// <summary>Reserved. Not for use!</summary>
        Partition = 405,
        /// <summary>Reserved. Not for use!</summary>
        Output = 406,

        /// <summary>
        /// Control panel
        /// </summary>
        ControlPanel = 600,
        /// <summary>
        /// Item on control panel
        /// </summary>
        ControlPanelItem = 10028,
        /// <summary>
        /// Control panel group
        /// </summary>
        ControlPanelGroup = 601,

        /// <summary>
        /// Bookmark escalation rule
        /// </summary>
        BookmarkEscalationRule = 700
    }

    /// <summary>
    /// Interaction with background job report 
    /// </summary>
    public interface IManagedReportHandler
    {
        /// <summary>
        /// Called on report progress (approximate, floating value)
        /// </summary>
        /// <param name="progress">range 0..1, where 0 is 0 percent, 1 is 100 percent</param>
        void OnReportProgress(double progress);

        /// <summary>
        /// Called when report completed. 
        /// </summary>
        /// <param name="result">result</param>
        void OnReportCompleted(ReportResult result);
    }

    /// <summary>
    /// Processor performance items
    /// </summary>
    public enum PerformanceItemTypes
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// General CPU load (percents)
        /// </summary>
        CpuLoad = 1,
        /// <summary>
        /// Process uptime (seconds)
        /// </summary>
        ProcessUptime = 2,
        /// <summary>
        /// Process CPU load (percents)
        /// </summary>
        ProcessCpuLoad = 3,
        /// <summary>
        /// Memory load (percents)
        /// </summary>
        MemoryLoad = 4,
        /// <summary>
        /// Total hardware memory size (megabytes)
        /// </summary>
        MemoryPhysTotal = 5,
        /// <summary>
        /// Available memory (megabytes)
        /// </summary>
        MemoryPhysAvailable = 6,
        /// <summary>
        /// Process private working set (megabytes)
        /// </summary>
        ProcessMemoryPrivateWorkingSet = 7,
        /// <summary>
        /// Process working set (megabytes)
        /// </summary>
        ProcessMemoryWorkingSet = 8,
        /// <summary>
        /// Maximum network interface load (percents)
        /// </summary>
        MaxNetworkLoad = 9,
        /// <summary>
        /// Network transfer rate (megabytes per second)
        /// </summary>
        NetworkTransferRate = 10,
        /// <summary>
        /// Free hard-drive space (gigabytes)
        /// </summary>
        SystemDriveFreeSpace = 11,
    }

    /// <summary>
    /// Export snapshot additional flags
    /// </summary>
    [Flags]
    public enum ExportSnapshotFlags
    {
        /// <summary>
        /// Reserved
        /// </summary>
        None = 0,
        /// <summary>
        /// Overlay video analytics objects
        /// </summary>
        VcaObjectsOverlay = 1,
        /// <summary>
        /// Overlay text data from external data source
        /// </summary>
        ExternalDataOverlay = 2,
    }

    /// <summary>
    /// Event action rule pause mode
    /// </summary>
    public enum EventActionRulePauseMode
    {
        /// <summary>
        /// The member order in the source does not match the numbers. This member is 1 even though
        /// it is listed first.
        /// </summary>
        ExtendPostponedActionPauseTime = 1,
        /// <summary>
        /// Value 0, so default(EventActionRulePauseMode) and any zero-initialized field mean
        /// CreateSeparateAction.
        /// </summary>
        CreateSeparateAction = 0
    }

    /// <summary>
    /// Event category
    /// </summary>
    public enum EventCategory
    {
        /// <summary>
        /// Not a category
        /// </summary>
        [Quanelin.Localization.Display(0, 0)]
        None = 0,
        /// <summary>Channel-related events</summary>
        [Quanelin.Localization.Display(660)]
        ChannelRelated = 1,
        /// <summary>Access control</summary>
        [Quanelin.Localization.Display(661)]
        AccessControl = 2,
        /// <summary>Bolid Orion</summary>
        [Quanelin.Localization.Display(662)]
        Bolid = 3,
        /// <summary>External events</summary>
        [Quanelin.Localization.Display(663)]
        ExternalEvents = 4,
        /// <summary>Counters and variables</summary>
        [Quanelin.Localization.Display(664)]
        VariablesAndCounters = 5,
    }

    /// <summary>
    /// Event types
    /// </summary>
    public enum EventTypes
    {
        /// <summary>
        /// Invalid
        /// </summary>
        [Quanelin.Localization.Display(188)]
        Unknown = 0,

        /// <summary>
        /// Channel video lost
        /// </summary>
        [Quanelin.Localization.Display(189)]
        [Object(EventCategory.ChannelRelated)]
        VideoLost = 20102,
        /// <summary>
        /// Channel video restored
        /// </summary>
        [Quanelin.Localization.Display(190)]
        [Object(EventCategory.ChannelRelated)]
        VideoRestored = 20103,
        /// <summary>
        /// Channel video restored from offline 
        /// </summary>
        [Quanelin.Localization.Display(191)]
        [Object(EventCategory.ChannelRelated)]
        VideoStarted = 20101,
        /// <summary>
        /// Channel video stopped
        /// </summary>
        [Quanelin.Localization.Display(192)]
        [Object(EventCategory.ChannelRelated)]
        VideoStopped = 20104,

        /// <summary>
        /// Motion detection started
        /// </summary>
        [Quanelin.Localization.Display(193)]
        [Object(EventCategory.ChannelRelated)]
        MotionStarted = 20110,
        /// <summary>
        /// Motion detection impulse
        /// </summary>
        [Quanelin.Localization.Display(194)]
        [Object(EventCategory.ChannelRelated)]
        Motion = 20118,
        /// <summary>
        /// Motion detection stopped
        /// </summary>
        [Quanelin.Localization.Display(195)]
        [Object(EventCategory.ChannelRelated)]
        MotionStopped = 20111,

        /// <summary>
        /// Alarm condition
        /// </summary>
        [Quanelin.Localization.Display(196)]
        GlobalEvent = 1,

        /// <summary>
        /// Recording error
        /// </summary>
        [Quanelin.Localization.Display(197)]
        RecordingError = 20115,
        /// <summary>
        /// High occupied disk volume threshold
        /// </summary>
        [Quanelin.Localization.Display(198)]
        DiskExcluding = 20114,
        /// <summary>
        /// Fallback is activating
        /// </summary>
        [Quanelin.Localization.Display(199)]
        FallbackActivating = 20119,
        /// <summary>
        /// Failover is activating
        /// </summary>
        [Quanelin.Localization.Display(243)]
        FailoveActivating = 20120,

        /// <summary>
        /// Digital input
        /// </summary>
        [Quanelin.Localization.Display(200, 696)]
        [Object(EventCategory.ChannelRelated)]
        DigitalInput = 20112,
        /// <summary>
        /// Video analytics object detection
        /// </summary>
        [Quanelin.Localization.Display(201, 695)]
        [Object(EventCategory.ChannelRelated)]
        Vca = 20113,
        /// <summary>
        /// Change device channel state
        /// </summary>
        [Quanelin.Localization.Display(784, 785)]
        [Object(EventCategory.ChannelRelated)]
        DeviceChannel = 19,
        /// <summary>
        /// External channel event
        /// </summary>
        [Quanelin.Localization.Display(862)]
        ChannelExternal = 20,

        /// <summary>
        /// Central Server connection open
        /// </summary>
        [Quanelin.Localization.Display(202)]
        CentralServerConnected = 20116,
        /// <summary>
        /// Central Server connection closed
        /// </summary>
        [Quanelin.Localization.Display(203)]
        CentralServerDisconnected = 20117,

        /// <summary>
        /// User button pressed
        /// </summary>
        [Quanelin.Localization.Display(204)]
        UserButton = 2,

        /// <summary>
        /// External service event
        /// </summary>
        [Quanelin.Localization.Display(205, 693)]
        [Object(EventCategory.ExternalEvents)]
        ExternalService = 3,

        /// <summary>
        /// Scheduled on time event
        /// </summary>
        [Quanelin.Localization.Display(206, 690)]
        Scheduled = 4,

        /// <summary>
        /// Change local or global variable state
        /// </summary>
        [Quanelin.Localization.Display(615, 687)]
        [Object(EventCategory.VariablesAndCounters)]
        VariableCondition = 15,

        /// <summary>
        /// Video analytics channel counter state
        /// </summary>
        [Quanelin.Localization.Display(652, 697)]
        [Object(EventCategory.VariablesAndCounters)]
        ChannelVariableCondition = 5,

        /// <summary>
        /// Data source counter state
        /// </summary>
        [Quanelin.Localization.Display(651, 689)]
        [Object(EventCategory.VariablesAndCounters)]
        CounterCondition = 14,

        /// <summary>
        /// Bolid Orion camera
        /// </summary>
        [Quanelin.Localization.Display(614)]
        [Object(EventCategory.Bolid)]
        BolidOrionCamera = 6,
        /// <summary>
        /// Bolid Orion system event (connection or failure)
        /// </summary>
        [Quanelin.Localization.Display(613)]
        [Object(EventCategory.Bolid)]
        BolidOrion = 7,

        /// <summary>
        /// Access control door state has been changed
        /// </summary>
        [Quanelin.Localization.Display(514, 698)]
        [Object(EventCategory.AccessControl)]
        AccessControlDoor = 8,
        /// <summary>
        /// Access control zone
        /// </summary>
        [Quanelin.Localization.Display(928, 929)]
        [Object(EventCategory.AccessControl)]
        AccessControlZone = 22,
        /// <summary>
        /// Access control partition
        /// </summary>
        [Quanelin.Localization.Display(930, 931)]
        [Object(EventCategory.AccessControl)]
        AccessControlPartition = 23,
        /// <summary>
        /// Access control output
        /// </summary>
        [Quanelin.Localization.Display(932, 933)]
        [Object(EventCategory.AccessControl)]
        AccessControlOutput = 24,
        /// <summary>
        /// Access control state changed
        /// </summary>
        [Quanelin.Localization.Display(641, 699)]
        [Object(EventCategory.AccessControl)]
        AccessControl = 13,

        /// <summary>
        /// OPC client event
        /// </summary>
        [Quanelin.Localization.Display(516, 692)]
        OpcClient = 9,

        /// <summary>
        /// Recording condition was recovered from recording server service failure
        /// </summary>
        [Quanelin.Localization.Display(568)]
        RecordingRecovered = 20130,
        /// <summary>
        /// External event received
        /// </summary>
        [Quanelin.Localization.Display(569, 694)]
        [Object(EventCategory.ExternalEvents)]
        External = 10,

        /// <summary>
        /// Video wall was supervised by monitor or video wall event received
        /// </summary>
        [Quanelin.Localization.Display(570, 686)]
        VideoWall = 11,
        /// <summary>
        /// Media source data received
        /// </summary>
        [Quanelin.Localization.Display(580, 688)]
        [Object(EventCategory.VariablesAndCounters)]
        DataSource = 12,
 
        /// <summary>
        /// Link between central and record server failed
        /// </summary>
        [Quanelin.Localization.Display(582, 691)]
        RecordingServerConnection = 20201,
        
        /// <summary>
        /// Specified tags founds in all onlived data sources 
        /// </summary>
        [Quanelin.Localization.Display(744, 745)]
        TagsMatched = 16,
        
        /// <summary>
        /// MQTT client event
        /// </summary>
        [Quanelin.Localization.Display(758, 759)]
        [Object(EventCategory.ExternalEvents)]
        MqttClient = 17,

        /// <summary>
        /// Modbus client event
        /// </summary>
        [Quanelin.Localization.Display(904, 905)]
        [Object(EventCategory.ExternalEvents)]
        ModbusClient = 21,

        /// <summary>
        /// Cellular sms-message received
        /// </summary>
        [Quanelin.Localization.Display(772, 773)]
        [Object(EventCategory.ExternalEvents)]
        SmsMessageReceived = 18,

        /// <summary>
        /// Bookmark escalation rule was executed
        /// </summary>
        [Quanelin.Localization.Display(1027, 1029)]
        BookmarkEscalationRule = 25,
    };

    /// <summary>
    /// Bookmark creation request flags
    /// </summary>
    [Flags]
    public enum BookmarkCreationRequestFlags
    {
        /// <summary>
        /// No requests
        /// </summary>
        NoRequest = 0,
        /// <summary>
        /// Request text description
        /// </summary>
        RequestDescription = 0x01,
        /// <summary>
        /// Make bookmark attention requests
        /// </summary>
        Alert = 0x02,
    }

    /// <summary>
    /// State of the Orion camera
    /// </summary>
    public enum OrionCameraEventCodes
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Start recording
        /// </summary>
        CameraStartRecording = 1206,
        /// <summary>
        /// Stop recording
        /// </summary>
        CameraStopRecording = 1207,
        /// <summary>
        /// Top (ceil) TV shown
        /// </summary>
        CameraShow = 1232,
        /// <summary>
        /// Top (ceil) TV was hidden
        /// </summary>
        CameraHide = 1233,
        /// <summary>
        /// Picture frame was activated
        /// </summary>
        CameraArm = 1204,
        /// <summary>
        /// Picture frame was deactivated
        /// </summary>
        CameraDisarm = 1205,
    };

    /// <summary>
    /// Type of the Orion connection event
    /// </summary>
    public enum OrionEventCodes
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Central Server connected
        /// </summary>
        ProxyConnected = 1,
        /// <summary>
        /// Central Server disconnected
        /// </summary>
        ProxyDisconnected = 2,
        /// <summary>
        /// Orion controller connected
        /// </summary>
        CoreConnected = 3,
        /// <summary>
        /// Orion controller disconnected
        /// </summary>
        CoreDisconnected = 4,
    };

    /// <summary>
    /// Orion camera action command codes
    /// </summary>
    public enum OrionCameraActionCodes
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Recording started
        /// </summary>
        [Quanelin.Localization.Display(616)]
        CameraRecordingStarted = 1206,
        /// <summary>
        /// Recording stopped
        /// </summary>
        [Quanelin.Localization.Display(617)]
        CameraRecordingStopped = 1207,
        /// <summary>
        /// Started red light flashing on top (ceil) TV
        /// </summary>
        [Quanelin.Localization.Display(618)]
        CameraStartAlert = 1202,
        /// <summary>
        /// Stopped red light flashing on top (ceil) TV
        /// </summary>
        [Quanelin.Localization.Display(619)]
        CameraStopAlert = 1203,
        /// <summary>
        /// Picture frame and top TV was activated. No recording.
        /// </summary>
        [Quanelin.Localization.Display(620)]
        CameraArmed = 1204,
        /// <summary>
        /// Picture frame and top TV was deactivated. No recording.
        /// </summary>
        [Quanelin.Localization.Display(621)]
        CameraDisarmed = 1205
    };

    /// <summary>
    /// Groups of files included in a backup (bit mask)
    /// </summary>
    [Flags]
    public enum BackupFileGroup
    {
        /// <summary>
        /// Nothing
        /// </summary>
        None = 0,
        /// <summary>
        /// Configuration
        /// </summary>
        Config = 0x01,
        /// <summary>
        /// Audit log
        /// </summary>
        Audit = 0x02,
        /// <summary>
        /// Events
        /// </summary>
        Events = 0x04,
        /// <summary>
        /// Video analytics data
        /// </summary>
        Vca = 0x08,
        /// <summary>
        /// Tags
        /// </summary>
        Tags = 0x10,
        /// <summary>
        /// Cloud data
        /// </summary>
        Cloud = 0x20,
        /// <summary>
        /// All groups
        /// </summary>
        All = 0x3F,
    }

    /// <summary>
    /// Bookmark state
    /// </summary>
    public enum BookmarkState
    {
        /// <summary>
        /// No state
        /// </summary>
        [Quanelin.Localization.Display(714)]
        None = 0,
        /// <summary>
        /// New bookmark
        /// </summary>
        [Quanelin.Localization.Display(715)]
        New = 1,
        /// <summary>
        /// Bookmark is being processed
        /// </summary>
        [Quanelin.Localization.Display(716)]
        InProgress = 2,
        /// <summary>
        /// Bookmark is closed
        /// </summary>
        [Quanelin.Localization.Display(717)]
        Closed = 3,
        /// <summary>
        /// Bookmark is hidden
        /// </summary>
        [Quanelin.Localization.Display(846)]
        Hidden = 4,
        Important = 5,
        Won = 6,
        Fixed = 7,
    }

    /// <summary>
    /// Push notification delivery (bit mask)
    /// </summary>
    [Flags]
    public enum CloudPushNotificationFlags
    {
        /// <summary>
        /// No delivery
        /// </summary>
        None = 0,
        /// <summary>
        /// Direct delivery
        /// </summary>
        Direct = 0x01,
        /// <summary>
        /// Delivery via cloud
        /// </summary>
        Cloud = 0x02,
    }

    /// <summary>
    /// Device flags (bit mask)
    /// </summary>
    [Flags]
    public enum DeviceFlags
    {
        /// <summary>
        /// No flags
        /// </summary>
        None = 0,
        /// <summary>
        /// Secure connection
        /// </summary>
        Secure = 0x10000000,
        /// <summary>Reserved. Not for use!</summary>
        Reserver1 = 0x20000000,
        /// <summary>Reserved. Not for use!</summary>
        Reserver2 = 0x40000000,
        /// <summary>Reserved. Not for use!</summary>
        Reserver3 = unchecked((int)0x80000000),
    }

    /// <summary>
    /// Device model capabilities (bit mask)
    /// </summary>
    [Flags]
    public enum DeviceModelCapabilities
    {
        /// <summary>
        /// Empty mask. A model with no bits set reports none of the capabilities below.
        /// </summary>
        None = 0,
        /// <summary>
        /// Each member below owns exactly one bit, from 0x0001 up to 0x4000, so any subset can be
        /// OR-ed together. Example: Network | EdgeRecording = 0x0021.
        /// </summary>
        Network = 0x0001,
        /// <summary>
        /// Bit 0x0002. Test it with HasFlag or (caps &amp; Replication) != 0, not with ==, because
        /// other bits may be set too.
        /// </summary>
        Replication = 0x0002,
        /// <summary>
        /// Bit 0x0004.
        /// </summary>
        HardwareMotion = 0x0004,
        /// <summary>
        /// Bit 0x0008.
        /// </summary>
        Hidden = 0x0008,
        /// <summary>
        /// Bit 0x0010.
        /// </summary>
        Attached = 0x0010,
        /// <summary>
        /// Bit 0x0020.
        /// </summary>
        EdgeRecording = 0x0020,
        /// <summary>
        /// Bit 0x0040. Several members (this one and NoInputs, NoOutputs, NoPassiveMode) are
        /// phrased as absences, so a set bit takes a feature away.
        /// </summary>
        NoVideo = 0x0040,
        /// <summary>
        /// Bit 0x0080. It is separate from the PanasonicDewarp bit, so a model can report either
        /// one, both, or neither.
        /// </summary>
        OpteraDewarp = 0x0080,
        /// <summary>
        /// Bit 0x0100.
        /// </summary>
        UriBased = 0x0100,
        /// <summary>
        /// Bit 0x0200.
        /// </summary>
        NewConfig = 0x0200,
        /// <summary>
        /// Bit 0x0400.
        /// </summary>
        OneChannelLicense = 0x0400,
        /// <summary>
        /// Bit 0x0800.
        /// </summary>
        PanasonicDewarp = 0x0800,
        /// <summary>
        /// Bit 0x1000. Like NoVideo, a set bit takes something away.
        /// </summary>
        NoInputs = 0x1000,
        /// <summary>
        /// Bit 0x2000.
        /// </summary>
        NoOutputs = 0x2000,
        /// <summary>
        /// Bit 0x4000. This is the highest bit used, so new capabilities start at 0x8000, and all
        /// 15 flags together equal 0x7FFF.
        /// </summary>
        NoPassiveMode = 0x4000,
    }

    /// <summary>
    /// Dewarping type
    /// </summary>
    public enum DewarpTypes
    {
        /// <summary>
        /// Value 0 is the default for a new or zero-initialized field.
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// Value 1.
        /// </summary>
        Panamorph = 1,
        /// <summary>
        /// Value 2.
        /// </summary>
        FishEye = 2,
        /// <summary>
        /// Listed before Optera but numbered 4. The values are stored, so they must not be made
        /// sequential by their order in the source.
        /// </summary>
        FishEye2 = 4,
        /// <summary>
        /// Value 3, out of source order. See FishEye2.
        /// </summary>
        Optera = 3,
        /// <summary>
        /// Value 5.
        /// </summary>
        Panasonic = 5,
    }

    /// <summary>
    /// Disk drive type
    /// </summary>
    public enum DiskTypes
    {
        /// <summary>
        /// Value 0 is the default. There is no member with value 1.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The values run downward in source order (4, 3, 2). The numbers, not the positions, are
        /// what count.
        /// </summary>
        Remote = 4,
        /// <summary>
        /// Value 3.
        /// </summary>
        Fixed = 3,
        /// <summary>
        /// Value 2.
        /// </summary>
        Removable = 2,
    }

    /// <summary>
    /// Encryption cipher
    /// </summary>
    public enum EncryptionCipher
    {
        /// <summary>
        /// Value 0, so an uninitialized cipher field reads as Undefined rather than as an AES mode.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// AES with a 128-bit key in CBC mode.
        /// </summary>
        Aes128Cbc = 1,
        /// <summary>
        /// AES with a 256-bit key in CBC mode.
        /// </summary>
        Aes256Cbc = 2,
    }

    /// <summary>
    /// Admin session listener
    /// </summary>
    public interface IAdminSessionEventHandler
    {
        /// <summary>
        /// Server configuration has been changed
        /// </summary>
        /// <param name="version">New configuration version</param>
        void OnConfigurationChanged(int version);
    }

    /// <summary>
    /// Backup progress listener
    /// </summary>
    public interface IBackupEventHandler
    {
        /// <summary>
        /// First of the three callbacks, as the names suggest.
        /// </summary>
        void OnBackupStarted();
        /// <summary>
        /// The int is the progress value. The bool return goes back to whoever drives the backup,
        /// and that caller decides what it means.
        /// </summary>
        bool OnBackupProgress(int nProgress);
        /// <summary>
        /// Closing callback, paired with OnBackupStarted.
        /// </summary>
        void OnBackupFinished();
    }

    /// <summary>
    /// Central server configuration object
    /// </summary>
    public interface ICSObject : ICloneable
    {
        /// <summary>
        /// Read-only. An object's kind is fixed by its implementation and is not set by callers.
        /// </summary>
        CSObjectTypes ObjectType { get; }
        /// <summary>
        /// Settable numeric id, unlike ObjectId below, which has only a getter.
        /// </summary>
        int Id { get; set; }
        /// <summary>
        /// Getter only. Assign Id if the identity has to change.
        /// </summary>
        ObjectId ObjectId { get; }
        /// <summary>
        /// Selects which server database (Configuration or Tags) the object belongs to. Its default
        /// value, 0, is Configuration.
        /// </summary>
        DatabaseType DatabaseType { get; set; }
        /// <summary>
        /// Read-only flag set by the implementation.
        /// </summary>
        bool IsSystemObject { get; }
        /// <summary>
        /// Hands the accessor to the object so it can receive native data through
        /// IObjectDataAccessor.SetDataPtr.
        /// </summary>
        void AccessToData(IObjectDataAccessor DataAccessor);
        /// <summary>
        /// Returns the serialized object as a new byte array.
        /// </summary>
        byte[] SerializeToByteArray();
        /// <summary>
        /// Returns the id of the parent resource as an int.
        /// </summary>
        int GetParentResourceId();
    }

    /// <summary>
    /// Media source data listener
    /// </summary>
    public interface IDataSourceDataReceiverHandler
    {
        /// <summary>
        /// The source id is passed separately from the payload, so one handler can serve several
        /// data sources and tell them apart by dataSourceId.
        /// </summary>
        void OnReceivedData(int dataSourceId, byte[] byteArray);
    }

    /// <summary>
    /// Object that can be enabled or disabled
    /// </summary>
    public interface IEnableable
    {
        /// <summary>
        /// Both read and write are part of the contract, so any implementation must accept a state
        /// change.
        /// </summary>
        bool IsEnabled { get; set; }
    }

    /// <summary>
    /// Access to native object data
    /// </summary>
    public interface IObjectDataAccessor
    {
        /// <summary>
        /// Uses a raw pointer, so callers and implementations must be compiled with unsafe code
        /// enabled and call it from an unsafe context.
        /// </summary>
        unsafe void SetDataPtr(IObjectData* data);
    }

    /// <summary>
    /// Resource tree item
    /// </summary>
    public interface IResource : ICSObject
    {
        /// <summary>
        /// Settable display title.
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// Read-only version number of the resource.
        /// </summary>
        int ResourceVersion { get; }
        /// <summary>
        /// Read-only resource kind.
        /// </summary>
        ResourceType Type { get; }
        /// <summary>
        /// Overloads ICSObject.AccessToData. The compiler chooses the overload by the accessor's
        /// static type, so passing an IResourceDataAccessor reaches this one.
        /// </summary>
        void AccessToData(IResourceDataAccessor DataAccessor);
        /// <summary>
        /// Id of the folder that holds the resource. Settable, so a resource can be moved to
        /// another folder.
        /// </summary>
        int FolderId { get; set; }
    }

    /// <summary>
    /// Access to native resource data
    /// </summary>
    public interface IResourceDataAccessor
    {
        /// <summary>
        /// Raw pointer parameter. Like IObjectDataAccessor, it needs unsafe compilation and an
        /// unsafe calling context.
        /// </summary>
        unsafe void SetDataPtr(CResourceData* data);
    }

    /// <summary>
    /// Restore progress listener
    /// </summary>
    public interface IRestoreEventHandler
    {
        /// <summary>
        /// Opening callback of the restore sequence. It mirrors IBackupEventHandler.
        /// </summary>
        void OnRestoreStarted();
        /// <summary>
        /// The bool return goes back to whoever drives the restore, and that caller decides what it
        /// means.
        /// </summary>
        bool OnRestoreProgress(int nProgress);
        /// <summary>
        /// Closing callback, paired with OnRestoreStarted.
        /// </summary>
        void OnRestoreFinished();
    }

    /// <summary>
    /// Mail server connection security
    /// </summary>
    public enum MailServerSecurityMode
    {
        /// <summary>
        /// Starts at 1, and no member has the value 0. A zero-initialized field, or
        /// default(MailServerSecurityMode), holds a value that matches no member here. None also
        /// has no localization attribute, unlike Tls and Ssl.
        /// </summary>
        None = 1,
        /// <summary>
        /// Localized display text for Tls.
        /// </summary>
        [Quanelin.Localization.Display(441)]
        Tls = 2,
        /// <summary>
        /// Localized display text for Ssl.
        /// </summary>
        [Quanelin.Localization.Display(442)]
        Ssl = 3,
    }

    /// <summary>
    /// Modbus data model
    /// </summary>
    public enum ModbusDataModel
    {
        /// <summary>
        /// The four Modbus data tables. Coils and discrete inputs hold single bits.
        /// </summary>
        Coil = 0,
        /// <summary>
        /// A read-only bit table.
        /// </summary>
        DiscreteInput = 1,
        /// <summary>
        /// Input registers are read-only 16-bit values.
        /// </summary>
        InputRegister = 2,
        /// <summary>
        /// Holding registers are read/write 16-bit values.
        /// </summary>
        HoldingRegister = 3,
    }

    /// <summary>
    /// MQTT will message quality of service
    /// </summary>
    public enum MqttClientWillQoS
    {
        /// <summary>
        /// The numbers are the MQTT QoS levels 0, 1 and 2, so they can be passed through to the
        /// protocol as they are.
        /// </summary>
        AtMostOnce = 0,
        /// <summary>
        /// QoS 1: the message may be delivered more than once.
        /// </summary>
        AtLeastOnce = 1,
        /// <summary>
        /// QoS 2: the highest level defined by MQTT.
        /// </summary>
        ExactlyOnce = 2,
    }

    /// <summary>
    /// MQTT protocol version
    /// </summary>
    public enum MqttProtocolVersion
    {
        /// <summary>
        /// The value 4 is the protocol level byte that MQTT 3.1.1 sends in CONNECT, so the name and
        /// the number differ on purpose.
        /// </summary>
        v3_1_1 = 4,
        /// <summary>
        /// The value 5 is the MQTT 5 protocol level byte.
        /// </summary>
        v5 = 5,
    }

    /// <summary>
    /// MQTT TLS protocol version
    /// </summary>
    public enum MqttSslProtocolVersion
    {
        /// <summary>
        /// Value 0, so a zero-initialized setting selects no TLS version.
        /// </summary>
        None = 0,
        /// <summary>
        /// Value 1.
        /// </summary>
        Tlsv11 = 1,
        /// <summary>
        /// Value 2.
        /// </summary>
        Tlsv12 = 2,
        /// <summary>
        /// Value 3.
        /// </summary>
        Tlsv13 = 3,
    }

    /// <summary>
    /// OPC item access rights (bit mask)
    /// </summary>
    [Flags]
    public enum OpcItemAccessRightsFlags
    {
        /// <summary>
        /// No access rights.
        /// </summary>
        None = 0,
        /// <summary>
        /// Bit 0x01. An item that is both readable and writeable carries 0x03.
        /// </summary>
        Readable = 0x01,
        /// <summary>
        /// Bit 0x02. Test it with a mask, because Readable may be set as well.
        /// </summary>
        Writeable = 0x02,
    }

    /// <summary>
    /// OPC item node kind (bit mask)
    /// </summary>
    [Flags]
    public enum OpcItemNodeFlags
    {
        /// <summary>
        /// Neither a branch nor a leaf.
        /// </summary>
        None = 0,
        /// <summary>
        /// Bit 0x01.
        /// </summary>
        Branch = 0x01,
        /// <summary>
        /// Bit 0x02.
        /// </summary>
        Leaf = 0x02,
        /// <summary>
        /// Equals Branch | Leaf (0x01 | 0x02 = 0x03). HasFlag(Branch) and HasFlag(Leaf) both return
        /// true for it, while == Branch does not.
        /// </summary>
        Mixed = 0x03,
    }

    /// <summary>
    /// OPC item value quality
    /// </summary>
    public enum OpcItemValueQuality
    {
        /// <summary>
        /// Value 0, the default.
        /// </summary>
        Bad = 0,
        /// <summary>
        /// The numeric order is Bad &lt; Uncertain &lt; Unknown &lt; Good. Any comparison by value
        /// therefore ranks Unknown above Uncertain.
        /// </summary>
        Uncertain = 1,
        /// <summary>
        /// Value 2.
        /// </summary>
        Unknown = 2,
        /// <summary>
        /// Value 3, the highest, so a check like &gt;= Good matches only Good.
        /// </summary>
        Good = 3,
    }

    /// <summary>
    /// POS-terminal profile flags (bit mask)
    /// </summary>
    [Flags]
    public enum PosConfigFlags
    {
        /// <summary>
        /// No options set.
        /// </summary>
        None = 0,
        /// <summary>
        /// Bit 0x01. It is the only POS option defined, so a valid mask is either 0 or 1.
        /// </summary>
        RemoveNonPrintable = 0x01,
    }
}
