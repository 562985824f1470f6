// Native object type codes of the C++ client library. The code casts them to and from
// CentralServer.CSObjectTypes, so each takes its value from there; several spellings name one code.

namespace CentralServer
{
    public enum OBJECT_TYPE
    {
        Server = (int)CSObjectTypes.Server,
        OBJECT_SERVER_GROUP = (int)CSObjectTypes.ServerGroup,
        User = (int)CSObjectTypes.User,
        OBJECT_USER_GROUP = (int)CSObjectTypes.UserGroup,
        OBJECT_USER_GROUP_LDAP = (int)CSObjectTypes.UserGroupLdap,
        OBJECT_DEVICE_CHANNEL_GROUP = (int)CSObjectTypes.ChannelGroup,
        OBJECT_DEVICE_GROUP = (int)CSObjectTypes.DeviceGroup,
        RecordingProfile = (int)CSObjectTypes.RecordingProfile,
        RecordingGroup = (int)CSObjectTypes.RecordingConfig,
        RECORDING_SCHEDULE = (int)CSObjectTypes.RecordingSchedule,
        USER_CALENDAR = (int)CSObjectTypes.UserCalendar,
        OT_LAYOUT = (int)CSObjectTypes.Layout,
        LayoutGroup = (int)CSObjectTypes.LayoutGroup,
        OBJECT_FOLDER = (int)CSObjectTypes.Folder,
        GEOMAP = (int)CSObjectTypes.GeoMap,
        EVENT = (int)CSObjectTypes.Event,
        Event = (int)CSObjectTypes.Event,
        ACTION = (int)CSObjectTypes.Action,
        Action = (int)CSObjectTypes.Action,
        DGMAP = (int)CSObjectTypes.Map,
        EVENT_CONDITION = (int)CSObjectTypes.EventCondition,
        EVENT_SCHEDULE = (int)CSObjectTypes.EventSchedule,
        GlobalEvent = (int)CSObjectTypes.GlobalEvent,
        LOCMAP_GROUP = (int)CSObjectTypes.MapGroup,
        MAIL_SERVER = (int)CSObjectTypes.MailServer,
        OT_LAYOUT_TEMPLATE = (int)CSObjectTypes.LayoutTemplate,
        OT_FAILOVER_CLUSTER = (int)CSObjectTypes.FailoverCluster,
        OT_LAYOUT_NETWORK = (int)CSObjectTypes.Network,
        VisualGroup = (int)CSObjectTypes.VisualGroup,
        VideoWall = (int)CSObjectTypes.VideoWall,
        UserButton = (int)CSObjectTypes.UserButton,
        VideoWallGroup = (int)CSObjectTypes.VideoWallGroup,
        UserButtonGroup = (int)CSObjectTypes.UserButtonGroup,
        ExternalService = (int)CSObjectTypes.ExternalService,
        OBJECT_SERVICE = (int)CSObjectTypes.ExternalService,
        ExternalServiceGroup = (int)CSObjectTypes.ExternalServiceGroup,
        DataSource = (int)CSObjectTypes.DataSource,
        OT_DATA_SOURCE = (int)CSObjectTypes.DataSource,
        OT_DATA_SOURCE_PROFILE = (int)CSObjectTypes.DataSourceProfile,
        SoftwareCounter = (int)CSObjectTypes.Counter,
        OT_REPORT_CONFIG = (int)CSObjectTypes.Report,
        OpcClientConfig = (int)CSObjectTypes.OpcClient,
        HttpsCertificate = (int)CSObjectTypes.HttpsCertificate,
        Indicator = (int)CSObjectTypes.Indicator,
        VcaCounter = (int)CSObjectTypes.VcaCounter,
        Variable = (int)CSObjectTypes.Variable,
        OBJECT_TYPE_EMAIL_NOTIFICATIONS_LINK = (int)CSObjectTypes.AuthNotification,
        OT_GSM_MODEM = (int)CSObjectTypes.GsmModem,
        OT_MQTT_CLIENT = (int)CSObjectTypes.MqttClient,
        OBJECT_TYPE_OAUTH2_AUTH_PROVIDER = (int)CSObjectTypes.OAuth2AuthProvider,
        OT_MODBUS_CLIENT = (int)CSObjectTypes.ModbusClient,
        ClientUnit = (int)CSObjectTypes.ClientUnit,
        ClientUnitGroup = (int)CSObjectTypes.ClientUnitGroup,
        OBJECT_TAG = (int)CSObjectTypes.Tag,
        Tag = (int)CSObjectTypes.Tag,
        OBJECT_TYPE_SUBJECT_LPR = (int)CSObjectTypes.SubjectLpr,
        OBJECT_TYPE_SUBJECT_FR = (int)CSObjectTypes.SubjectFr,
        OBJECT_TYPE_DATA_CHANNEL_GROUP = (int)CSObjectTypes.DataChannelGroup,
        OBJECT_TYPE_TIME_SERIES_DB = (int)CSObjectTypes.TimeSeriesDatabase,
        OT_ONVIF_SERVER = (int)CSObjectTypes.OnvifServer,
        ControlPanel = (int)CSObjectTypes.ControlPanel,
        OBJECT_RESOURCE = (int)CSObjectTypes.Resource,
        OT_RESOURCE = (int)CSObjectTypes.Resource,
        Access = (int)CSObjectTypes.Permission,
        OBJECT_ITEM = (int)CSObjectTypes.RecordingScheduleItem,
        Trigger = (int)CSObjectTypes.Policies,
        OBJECT_STORAGE_DIRECTORY = (int)CSObjectTypes.StorageDirectory,
        OBJECT_DIRECTORY_KEY = (int)CSObjectTypes.DirectoryKey,
        OBJECT_QUICK_ACCESS_ITEM = (int)CSObjectTypes.QuickAccessItem,
        OnvifChannel = (int)CSObjectTypes.OnvifServerChannel,
        OBJECT_RESOURCE_ICON = (int)CSObjectTypes.ResourceIcon,
        ResourceIcon = (int)CSObjectTypes.ResourceIcon,
        Scheduled = (int)CSObjectTypes.ScheduledPermission,
        ControlPanelItem = (int)CSObjectTypes.ControlPanelItem,
    }

    /// <summary>Resource type code of a native resource record; values follow ResourceType.</summary>
    public enum RESOURCE_TYPE
    {
    }

    /// <summary>Installation package code; values follow InstallationPackages.</summary>
    public enum InstallationPackageType
    {
    }

    /// <summary>System configuration flags of the native policies record; values follow SystemConfigurationFlags.</summary>
    public enum SystemConfigFlags
    {
    }
}
