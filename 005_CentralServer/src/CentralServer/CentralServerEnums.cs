#pragma warning disable 1591

namespace CentralServer
{
    /// <summary>
    /// Each member is a single distinct bit, so a rule can combine them: BeginTransaction | Regex |
    /// CaseInsensitive = 1 + 16 + 32 = 49, and (49 &amp; Regex) != 0 tests one bit. Declaration
    /// order is not bit order (GetId = 8 follows Regex = 16), so a new member must take an unused
    /// power of two, and the next free one above FooterBegin is 4096.
    /// </summary>
    [System.FlagsAttribute()]
    public enum PosConfigRuleFlags
    {
        
        /// <summary>
        /// None is zero, the default for a new field; HasFlag(None) returns true for every value,
        /// so test for "no rules" with == None instead.
        /// </summary>
        None = 0,
        
        BeginTransaction = 1,
        
        EndTransaction = 2,
        
        SkipLine = 4,
        
        Regex = 16,
        
        GetId = 8,
        
        CaseInsensitive = 32,
        
        Variable = 64,
        
        DetailVariable = 512,
        
        DetailBegin = 128,
        
        DetailEnd = 256,
        
        HeaderEnd = 1024,
        
        FooterBegin = 2048,
    }
    
    /// <summary>
    /// These are plain codes, not bits, and the numbers are spaced apart: an integer that matches
    /// none of them still converts, but Enum.IsDefined reports false for it. default(ProductTypes)
    /// is Unknown.
    /// </summary>
    public enum ProductTypes
    {
        
        Unknown = 0,
        
        Central = 865,
        
        Standalone = 750,
        
        Recording = 320,
    }
    
    /// <summary>
    /// Only AlertOnly is defined, and None (0) means that bit is clear.
    /// </summary>
    [System.FlagsAttribute()]
    public enum RecordingModeFlags
    {
        
        None = 0,
        
        AlertOnly = 1,
    }

    /// <summary>
    /// Stream kinds are bits, so one value can name several streams: MainStream | SubStream | Audio
    /// = 1 + 2 + 64 = 67. Motion = 32 is declared after Vca = 256, so source order does not follow
    /// bit order.
    /// </summary>
    [System.FlagsAttribute()]
    public enum RecordingStreamTypes
    {
        
        /// <summary>
        /// Unknown is zero and means no stream bits; HasFlag(Unknown) is true for any value, so
        /// compare with == to detect it.
        /// </summary>
        [Quanelin.Localization.Display(173)]
        Unknown = 0,
        
        [Quanelin.Localization.Display(174)]
        MainStream = 1,
        
        [Quanelin.Localization.Display(175)]
        SubStream = 2,
        
        [Quanelin.Localization.Display(176)]
        EdgeStream = 4,
        
        [Quanelin.Localization.Display(177)]
        Audio = 64,
        
        [Quanelin.Localization.Display(179)]
        Vca = 256,
        
        [Quanelin.Localization.Display(180)]
        Motion = 32,
        
        [Quanelin.Localization.Display(227)]
        EdgeAudio = 512,
        
        [Quanelin.Localization.Display(244)]
        Text = 1024,
    }
    
    /// <summary>
    /// Bars is zero and therefore the default chart type.
    /// </summary>
    public enum ReportChartTypes
    {
        
        Bars = 0,
        
        Lines = 1,
        
        Pie = 2,
    }
    
    /// <summary>
    /// The three ranges run 0 to 2 without gaps, with PreviousDay as the default, and each carries
    /// a Display attribute.
    /// </summary>
    public enum ReportDateRanges
    {
        
        [Quanelin.Localization.Display(602)]
        PreviousDay = 0,
        
        [Quanelin.Localization.Display(603)]
        PreviousWeek = 1,
        
        [Quanelin.Localization.Display(604)]
        PreviousMonth = 2,
    }
    
    /// <summary>
    /// Instant (3) follows the calendar intervals; Daily is the zero default.
    /// </summary>
    public enum ReportExecutionIntervals
    {
        
        Daily = 0,
        
        Weekly = 1,
        
        Monthly = 2,
        
        Instant = 3,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(ReportGroupingIntervals) is 0 and matches no member; an
    /// unset field does not read as Minute. DayOfWeek = 7 is declared between Day (3) and Week (4),
    /// so Enum.GetValues, which sorts by value, lists it after All (6) rather than where it appears
    /// here.
    /// </summary>
    public enum ReportGroupingIntervals
    {
        
        Minute = 1,
        
        Hour = 2,
        
        Day = 3,
        
        DayOfWeek = 7,
        
        Week = 4,
        
        Month = 5,
        
        All = 6,
        
        HourOfDay = 8,
        
        DayOfMonth = 9,
        
        MonthOfYear = 10,
    }
    
    /// <summary>
    /// Pdf = 0 is the default output even though Csv is declared first.
    /// </summary>
    public enum ReportOutputFileType
    {
        
        Csv = 1,
        
        Pdf = 0,
    }
    
    /// <summary>
    /// ByTime = 0 is the default grouping although ByCounter is listed first.
    /// </summary>
    public enum ReportPieGroupTypes
    {
        
        ByCounter = 1,
        
        ByTime = 0,
    }
    
    /// <summary>
    /// Invalid (0) is the default, so an unset report type reads as Invalid. Counters and
    /// ExternalServices carry Display attributes; Invalid and Audit have none, so code that reads
    /// the attribute finds nothing for those two.
    /// </summary>
    public enum ReportTypes
    {
        
        Invalid = 0,
        
        [Quanelin.Localization.Display(704)]
        Counters = 1,
        
        [Quanelin.Localization.Display(705)]
        ExternalServices = 2,

        Audit = 3,
    }
    
    /// <summary>
    /// Values run 0 to 4 without gaps, with Absolute as the default, and every member carries a
    /// Display attribute.
    /// </summary>
    public enum ReportValueTypes
    {
        
        [Quanelin.Localization.Display(597)]
        Absolute = 0,
        
        [Quanelin.Localization.Display(598)]
        Relative = 1,
        
        [Quanelin.Localization.Display(599)]
        Minimum = 2,
        
        [Quanelin.Localization.Display(600)]
        Maximum = 3,
        
        [Quanelin.Localization.Display(601)]
        Average = 4,
    }
    
    /// <summary>
    /// Numbering starts at 1, so a zero value is none of New, Delete or Update, and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    public enum RequestOperationType
    {
        
        New = 1,
        
        Delete = 2,
        
        Update = 3,
    }
    
    /// <summary>
    /// These are plain codes, not bits, and members keep explicit, scattered numbers. An integer
    /// converted to this type maps by number, so changing a number changes which member a stored
    /// integer reads as. Invalid is the zero default, and Resource (9998) and None (9999) sit at
    /// the top of the range.
    /// </summary>
    public enum ResourceType
    {
        
        /// <summary>
        /// At -1 this is the only negative member, so a check such as value &gt; 0 excludes both
        /// AllResources and Invalid.
        /// </summary>
        AllResources = -1,
        
        Invalid = 0,
        
        Resource = 9998,
        
        User = 10,
        
        UserGroup = 11,
        
        UserGroupLdap = 12,
        
        Server = 1,
        
        ServerGroup = 2,
        
        Device = 30,
        
        DeviceGroup = 31,
        
        Channel = 20,
        
        ChannelGroup = 21,
        
        RecordingProfile = 40,
        
        RecordingConfig = 41,
        
        RecordingSchedule = 50,
        
        UserCalendar = 51,
        
        Event = 70,
        
        Action = 71,
        
        Map = 72,
        
        GeoMap = 69,
        
        MapGroup = 76,
        
        GlobalEvent = 75,
        
        EventCondition = 73,
        
        EventSchedule = 74,
        
        MailServer = 77,
        
        GsmModem = 121,
        
        MqttClient = 122,
        
        Modbus = 124,
        
        OnvifServer = 500,
        
        FailoverCluster = 79,
        
        LayoutTemplate = 78,
        
        VisualGroup = 90,
        
        Layout = 53,
        
        LayoutGroup = 54,
        
        Network = 80,
        
        VideoWall = 100,
        
        UserButton = 101,
        
        VideoWallGroup = 102,
        
        UserButtonGroup = 103,
        
        ExternalService = 104,
        
        ExternalServiceGroup = 105,
        
        UserBookmark = 106,
        
        DataSource = 107,
        
        DataSourceProfile = 108,
        
        Counter = 109,
        
        VcaCounter = 118,
        
        Report = 110,
        
        Door = 111,
        
        AccessControl = 112,
        
        AccessControlItem = 125,
        
        BolidOrion = 113,
        
        OpcClient = 114,
        
        HttpsCertificate = 115,
        
        LayoutSequence = 116,
        
        Indicator = 117,
        
        Variable = 119,
        
        ClientUnit = 200,
        
        ClientUnitGroup = 202,
        
        ClientWebPage = 201,
        
        Tag = 300,

        SubjectFr = 302,

        SubjectLpr = 301,
        
        AuthNotification = 120,
        
        DataChannel = 400,
        
        DataChannelGroup = 401,
        
        TimeSeriesDatabase = 402,
        
        TimeSeriesDatabaseQuery = 403,
        
        OAuth2AuthProvider = 123,
        
        Zone = 404,
        
        Partition = 405,
        
        Output = 406,
        
        Folder = 60,
        
        ControlPanel = 600,

        ControlPanelGroup = 601,
        
        /// <summary>
        /// If a new member reused 701 or 9999, two names would share one value, and ToString could
        /// return either of them.
        /// </summary>
        BookmarkEscalationRule = 700,

        // The client's own number: a data provider's decoder (DataProvider.AddResource keeps it out of the flat list).
        RESOURCE_DECODER = 701,

        // The client's own number: a client resource no server has reported (a kept selection's placeholder).
        None = 9999,
    }
    
    /// <summary>
    /// The values are not in numeric order: Hidden = 0 is the default, Normal is 1 and Minimized is
    /// 6.
    /// </summary>
    public enum RunProgramWindowMode
    {
        
        Normal = 1,
        
        Minimized = 6,

        Hidden = 0,
    }
    
    /// <summary>
    /// Like SecurityStatusFlags, this type defines just ShowInMonitor = 1 over None.
    /// </summary>
    [System.FlagsAttribute()]
    public enum SecurityActionFlags
    {
        
        None = 0,
        
        ShowInMonitor = 1,
    }
    
    [System.FlagsAttribute()]
    public enum SecurityActionParameterFlags
    {
        
        None = 0,
        
        Required = 1,
    }
    
    /// <summary>
    /// Text is the zero default.
    /// </summary>
    public enum SecurityActionParameterTypes
    {
        
        Text = 0,
        
        Password = 1,
    }
    
    [System.FlagsAttribute()]
    public enum SecurityStatusFlags
    {
        
        None = 0,
        
        ShowInMonitor = 1,
    }
    
    /// <summary>
    /// Bits are declared out of order (MessageBox 2, PlayAudio 8, NotificationPane 4, AlertPane 1,
    /// MobileApp 64); AlertPane | PlayAudio | MobileApp gives 1 + 8 + 64 = 73. No member uses 16 or
    /// 32.
    /// </summary>
    [System.FlagsAttribute()]
    public enum SendEventToClientFlags
    {
        
        None = 0,
        
        MessageBox = 2,
        
        PlayAudio = 8,
        
        NotificationPane = 4,
        
        AlertPane = 1,

        MobileApp = 64,
    }
    
    /// <summary>
    /// Codes are signed 32-bit integers, and OK is the zero default. Most E_ members are negative,
    /// but E_FILE_NOT_FOUND is 2, and FALSE_OR_UNKNOWN and S_RECORD_LIMIT_EXCEEDED are also
    /// positive. A sign test such as code &lt; 0 therefore does not separate every E_ member from
    /// the others, so compare against the named members when the exact case matters.
    /// </summary>
    public enum ServerErrorCode
    {
        
        OK = 0,
        
        FALSE_OR_UNKNOWN = 1,
        
        S_RECORD_LIMIT_EXCEEDED = 20316258,
        
        E_INVALID_ARGS = -2147024809,
        
        E_INCOMPATIBLESERVEROEMPRODUCTNAME = -2127167406,
        
        E_LICENSE_IS_EXPIRED = -2127167421,
        
        E_INVALID_LICENSE = -2127167424,
        
        E_CHANNEL_COUNT_EXCEEDED = -2127167422,
        
        E_VA_CHANNEL_COUNT_EXCEEDED = -2127167329,
        
        E_CHANNEL_COUNT_EXCEEDED_MODEL = -2127167325,
        
        E_LICENSE_OBJECT_LIMIT = -2127167327,
        
        E_TWO_FACTOR_AUTH_REQUIRED = -2127167320,
        
        E_PASSWORD_IS_EXPIRED = -2130313169,
        
        E_LOGIN_REASON_NOT_SPECIFIED = -2130313155,
        
        E_INVALID_USERNAME_OR_PASSWORD = -2127167408,
        
        E_TIME_INTERVAL_BETWEEN_TFA_REQUESTS_IS_TOO_SMALL = -2127167319,
        
        E_TFA_INVALID_CODE = -2127167318,
        
        E_VA_NOT_SUPPORTED_WIN32 = -2127167311,
        
        E_WAIT_CONNECTION = -2126381054,
        
        E_CONNECTION_STOPPED = -2130509807,
        
        E_TIMEOUT = -2147023436,
        
        E_DEVICE_CONTROL_PRIORITY_BLOCK = -2130313171,
        
        E_ORPHANPROXY = -2130509817,
        
        E_DB_TOO_OLD_DATABASE_VERSION = -2127167461,
        
        E_FILE_VALIDATION_FAILED = -2127167389,
        
        E_INCORRECT_SERVER = -2127167401,
        
        E_ABORTED = -2147467260,
        
        E_ACCESS_DENIED = -2147024891,
        
        E_FILE_NOT_FOUND = 2,
        
        E_OAUTH2_STATE_NOT_FOUND = -2130313148,
        
        E_OAUTH2_STATE_NOT_SPECIFIED = -2130313147,
        
        E_OAUTH2_AUTH_PROVIDER_FAILED = -2130313149,
        
        E_OAUTH2_AUTH_PROVIDER_NOT_FOUND = -2130313150,
        
        E_LOGIN_RESET_TOKEN_REQUIRED = -2130313151,
        
        E_EXTERNAL_AUTH_IS_REQUIRED = -2127167295,
        
        E_INCOMPATIBLEVERSION = -2130313175,
    }
    
    /// <summary>
    /// No member is zero, so default(ServerFolder) matches none of them.
    /// </summary>
    public enum ServerFolder
    {
        
        System = 3,
        
        Configuration = 2,
        
        Installation = 1,
    }
    
    /// <summary>
    /// Roles are bits, so one server can hold several: VMSServer | HTTPServer | FailoverNode = 2 +
    /// 4 + 16 = 22. VMSCentralServer takes bit 1 although VMSServer is listed first.
    /// </summary>
    [System.FlagsAttribute()]
    public enum ServerRoles
    {
        
        None = 0,
        
        VMSServer = 2,
        
        VMSCentralServer = 1,
        
        CentralServerMirror = 32,
        
        HTTPServer = 4,
        
        HTTPStreamServer = 8,
        
        FailoverNode = 16,
    }
    
    /// <summary>
    /// All is 65535, the sixteen low bits, covering every member from Reports through MailSenders
    /// (32768). ExternalUserGroups (65536), ModbusClients (131072) and VideoSharingServiceStatus
    /// (2097152) lie above it, so All &amp; ExternalUserGroups is 0, and a request for them must
    /// add the bit: All | ExternalUserGroups = 131071.
    /// </summary>
    [System.FlagsAttribute()]
    public enum ServerStatusRequestFlags
    {
        
        None = 0,
        
        All = 65535,
        
        Reports = 1,
        
        AccessControlItems = 2,
        
        Health = 4,
        
        Performance = 8,
        
        OpcClients = 16,
        
        SyncStatus = 32,
        
        Indicators = 64,
        
        ExternalAuditSyncStatus = 128,
        
        VaHistoryExternalDbStatus = 256,
        
        CloudServiceStatus = 512,
        
        /// <summary>
        /// Bits are not declared in order: GsmModems 2048 comes before MqttClients 1024 and
        /// TimeSeriesDatabases 4096. A new member needs an unused power of two, such as 262144, and
        /// All's 65535 will not cover it.
        /// </summary>
        GsmModems = 2048,
        
        DataSources = 8192,
        
        MqttClients = 1024,
        
        ModbusClients = 131072,
        
        TimeSeriesDatabases = 4096,
        
        Services = 16384,
        
        MailSenders = 32768,
        
        ExternalUserGroups = 65536,
        
        VideoSharingServiceStatus = 2097152,
    }
    
    /// <summary>
    /// Full is the zero default.
    /// </summary>
    public enum ServerSyncMode
    {
        
        Full = 0,
        
        Selective = 1,
    }
    
    /// <summary>
    /// Unknown is -1, so default(Severity) is Info (0), not Unknown. Only Unknown through Critical
    /// carry Display attributes; Warning through Ok have none. Numeric comparisons follow these
    /// numbers, so Warning (5) compares above Critical (4) and Ok (12) above Alarm (9).
    /// </summary>
    public enum Severity
    {
        
        [Quanelin.Localization.Display(415)]
        Unknown = -1,
        
        [Quanelin.Localization.Display(645)]
        Info = 0,
        
        [Quanelin.Localization.Display(646)]
        Low = 1,
        
        [Quanelin.Localization.Display(647)]
        Normal = 2,
        
        [Quanelin.Localization.Display(648)]
        High = 3,
        
        [Quanelin.Localization.Display(649)]
        Critical = 4,
        
        Warning = 5,
        
        Error = 6,
        
        Failure = 7,
        
        Fatal = 8,
        
        Alarm = 9,
        
        Debug = 10,
        
        Hidden = 11,
        
        Ok = 12,
    }
    
    /// <summary>
    /// Invalid (0) is the default and has no Display attribute, while each of the three service
    /// types has one.
    /// </summary>
    public enum SharedChannelTypes
    {
        
        Invalid = 0,
        
        [Quanelin.Localization.Display(234)]
        Youtube = 1,
        
        [Quanelin.Localization.Display(235)]
        Wowza = 2,
        
        [Quanelin.Localization.Display(236)]
        GenericRtmp = 3,
    }
    
    /// <summary>
    /// Generic is the zero default.
    /// </summary>
    public enum StorageDirectoryWritingMode
    {
        
        Generic = 0,
        
        TxfTransactions = 1,
    }
    
    /// <summary>
    /// Mask | AddSubjectAsTag = 1 + 4 = 5; no member uses 2.
    /// </summary>
    [System.FlagsAttribute()]
    public enum SubjectFlags
    {
        
        None = 0,
        
        Mask = 1,
        
        AddSubjectAsTag = 4,
    }
    
    /// <summary>
    /// Each option is its own bit, so settings combine: EnableFolders | EnableOsdWatermark |
    /// DisableInsecureTLSCiphers = 1 + 4 + 16 = 21, and None means all options are off.
    /// </summary>
    [System.FlagsAttribute()]
    public enum SystemConfigurationFlags
    {
        
        None = 0,
        
        EnableFolders = 1,
        
        EnableDetailedArchiveAccessAudit = 2,
        
        EnableOsdWatermark = 4,
        
        KeepOrphanDomainUsers = 8,
        
        DisableInsecureTLSCiphers = 16,
    }
    
    /// <summary>
    /// Lpr | Fr = 3 marks a tag as both kinds.
    /// </summary>
    [System.FlagsAttribute()]
    public enum TagFlags
    {
        
        None = 0,
        
        Lpr = 1,
        
        Fr = 2,
    }
    
    /// <summary>
    /// Not a flags type: a mode is one of these four values, with NoTags as the default.
    /// </summary>
    public enum TagsMatchModes
    {
        
        NoTags = 0,
        
        Any = 1,
        
        All = 2,
        
        NotAny = 3,
    }
    
    /// <summary>
    /// ServiceConnection (4) and Service (7) carry the same Display number, 160, so reading the
    /// attribute gives them the same label while their values differ. No member is 8 or 9, and
    /// RtspConnection is 10. UnknownConnection is the default.
    /// </summary>
    public enum UserConnectionTypes
    {
        
        [Quanelin.Localization.Display(144)]
        UnknownConnection = 0,
        
        [Quanelin.Localization.Display(146)]
        MonitorConnection = 1,
        
        [Quanelin.Localization.Display(172)]
        HttpConnection = 2,
        
        [Quanelin.Localization.Display(147)]
        ConsoleConnection = 3,
        
        [Quanelin.Localization.Display(160)]
        ServiceConnection = 4,

        [Quanelin.Localization.Display(160)]
        Service = 7,
        
        [Quanelin.Localization.Display(145)]
        MobileConnection = 5,
        
        [Quanelin.Localization.Display(171)]
        WebConnection = 6,
        
        [Quanelin.Localization.Display(896)]
        RtspConnection = 10,
    }
    
    /// <summary>
    /// PasswordNeverExpires is bit 1, though CannotChangePassword (2) is declared first. Flags
    /// combine: PasswordNeverExpires | CannotChangePassword | NeverLockAccountOnBadPassword = 1 + 2
    /// + 16 = 19.
    /// </summary>
    [System.FlagsAttribute()]
    public enum UserFlags
    {
        
        None = 0,
        
        CannotChangePassword = 2,
        
        PasswordNeverExpires = 1,
        
        ChangePasswordAtNextLogon = 4,
        
        HoldChangePasswordAtNextLogon = 8,
        
        NeverLockAccountOnBadPassword = 16,
    }
    
    /// <summary>
    /// Each disconnect option is its own bit, and all four together make 15.
    /// </summary>
    [System.FlagsAttribute()]
    public enum UserManagementConfigurationFlags
    {
        
        None = 0,
        
        DisconnectIfUserDisabled = 1,
        
        DisconnectIfPasswordExpired = 2,
        
        DisconnectIfOAuthTokenReset = 4,
        
        DisconnectIfPasswordChanged = 8,
    }
    
    /// <summary>
    /// Not a flags type: the values are plain numbers, not bits, so permissions cannot be merged
    /// into one value with |. For example, View | Administer = 1 | 2 = 3, which reads as
    /// ViewLiveVideo. Invalid is -1 and no member is 0, so default(UserPermissions) matches none of
    /// them. View and VisualGroupView share Display number 166.
    /// </summary>
    public enum UserPermissions
    {
        
        Invalid = -1,
        
        [Quanelin.Localization.Display(161)]
        Administer = 2,
        
        [Quanelin.Localization.Display(162)]
        ViewLiveVideo = 3,
        
        [Quanelin.Localization.Display(452)]
        ListenLiveAudio = 4,
        
        [Quanelin.Localization.Display(453)]
        ViewLiveVca = 5,
        
        [Quanelin.Localization.Display(454)]
        ViewLiveExternalData = 6,
        
        [Quanelin.Localization.Display(455)]
        ViewLiveExternalServiceData = 7,
        
        [Quanelin.Localization.Display(456)]
        ViewSendAudio = 8,
        
        [Quanelin.Localization.Display(165)]
        Ptz = 9,
        
        [Quanelin.Localization.Display(457)]
        UsePtzPresets = 10,
        
        [Quanelin.Localization.Display(458)]
        ManagePtzPresets = 11,
        
        [Quanelin.Localization.Display(459)]
        UsePtzTours = 12,
        
        [Quanelin.Localization.Display(460)]
        ManagePtzTours = 23,
        
        [Quanelin.Localization.Display(163)]
        ViewArchiveVideo = 13,
        
        [Quanelin.Localization.Display(567)]
        ViewArchiveVideoRestricted = 30,
        
        [Quanelin.Localization.Display(461)]
        ListenArchiveAudio = 14,
        
        [Quanelin.Localization.Display(462)]
        ViewArchiveVca = 15,
        
        [Quanelin.Localization.Display(463)]
        ViewArchiveExternalData = 16,
        
        [Quanelin.Localization.Display(464)]
        SearchExternalServiceData = 17,
        
        [Quanelin.Localization.Display(538)]
        ManageExternalServiceTags = 26,
        
        [Quanelin.Localization.Display(465)]
        ExportSnapshot = 18,
        
        [Quanelin.Localization.Display(466)]
        ExportArchiveSnapshot = 22,
        
        [Quanelin.Localization.Display(467)]
        ExportArchiveVideo = 19,
        
        [Quanelin.Localization.Display(915)]
        ShareArchiveVideo = 36,
        
        [Quanelin.Localization.Display(553)]
        ArchiveDeletion = 27,
        
        [Quanelin.Localization.Display(554)]
        ArchiveSetProtection = 28,
        
        [Quanelin.Localization.Display(562)]
        ArchiveRemoveProtection = 29,
        
        [Quanelin.Localization.Display(164)]
        ManageBookmarks = 20,
        
        [Quanelin.Localization.Display(468)]
        ViewBookmarks = 21,
        
        [Quanelin.Localization.Display(470)]
        BackupArchive = 24,
        
        [Quanelin.Localization.Display(166)]
        View = 1,
        
        [Quanelin.Localization.Display(166)]
        VisualGroupView = 32,
        
        [Quanelin.Localization.Display(958)]
        ExecuteAction = 25,
        
        [Quanelin.Localization.Display(739)]
        PushExternalMetadata = 33,
        
        [Quanelin.Localization.Display(848)]
        SearchDataInDatabase = 34,
        
        [Quanelin.Localization.Display(861)]
        TriggerChannelExternalEvent = 35,
    }
    
    /// <summary>
    /// Internal is the zero default.
    /// </summary>
    public enum UserTypeManaged
    {
        
        Internal = 0,
        
        Ldap = 1,
        
        OAuth2 = 2,
    }
    
    /// <summary>
    /// The values are powers of two, but the type has no FlagsAttribute, so a combination such as
    /// TensorFlow | Enot = 34 has no name and ToString prints "34". default(VaEngines) is 0 and
    /// matches no member.
    /// </summary>
    public enum VaEngines
    {
        
        TensorFlow = 2,
        
        Enot = 32,
        
        DataChannels = 4096,
    }
    
    /// <summary>
    /// Unknown is the zero default.
    /// </summary>
    public enum VariableTypes
    {
        
        Unknown = 0,
        
        Channel = 1,
        
        DataSource = 2,
    }
    
    /// <summary>
    /// Not a flags type, yet numbered 0, 2, 4, 8 and 16 out of declaration order (Int = 2 follows
    /// Text = 8). Each value stands alone, and None is the default.
    /// </summary>
    public enum VariableValueTypes
    {
        
        [Quanelin.Localization.Display(622)]
        None = 0,
        
        [Quanelin.Localization.Display(623)]
        FloatingPoint = 4,
        
        [Quanelin.Localization.Display(624)]
        Text = 8,
        
        [Quanelin.Localization.Display(625)]
        Int = 2,
        
        [Quanelin.Localization.Display(626)]
        Bool = 16,
    }
    
    /// <summary>
    /// Each class carries two Display numbers and a Color string; the order of the two attributes
    /// varies, which does not matter when each is looked up by its type. Colors repeat (Motocycle
    /// and Boat share one, as do Animal and Horse, and Head and PersonInHelmetAndVest), so a color
    /// cannot be mapped back to a single class. Unknown is -2 and Unclassified is -1, so the
    /// default is Person (0); values run 0 to 26 without gaps.
    /// </summary>
    public enum VideoAnalyticsObjectClass
    {
        
        [Quanelin.Color("#FFC0CB")]
        [Quanelin.Localization.Display(840, 841)]
        Unknown = -2,
        
        [Quanelin.Localization.Display(788, 789)]
        [Quanelin.Color("#808080")]
        Unclassified = -1,
        
        [Quanelin.Localization.Display(790, 791)]
        [Quanelin.Color("#DC143C")]
        Person = 0,
        
        [Quanelin.Color("#008000")]
        [Quanelin.Localization.Display(838, 839)]
        Vehicle = 1,
        
        [Quanelin.Color("#4682B4")]
        [Quanelin.Localization.Display(792, 793)]
        Clutter = 2,
        
        [Quanelin.Color("#B22222")]
        [Quanelin.Localization.Display(794, 795)]
        GroupOfPeople = 3,
        
        [Quanelin.Color("#FF0000")]
        [Quanelin.Localization.Display(796, 797)]
        Face = 4,
        
        [Quanelin.Color("#A0522D")]
        [Quanelin.Localization.Display(798, 799)]
        Animal = 5,
        
        [Quanelin.Color("#7CFC00")]
        [Quanelin.Localization.Display(800, 801)]
        Bicycle = 6,
        
        [Quanelin.Localization.Display(802, 803)]
        [Quanelin.Color("#00FA9A")]
        Car = 7,
        
        [Quanelin.Localization.Display(804, 805)]
        [Quanelin.Color("#00BFFF")]
        Motocycle = 8,
        
        [Quanelin.Color("#4B0082")]
        [Quanelin.Localization.Display(806, 807)]
        Airplane = 9,
        
        [Quanelin.Color("#FFD700")]
        [Quanelin.Localization.Display(808, 809)]
        Bus = 10,
        
        [Quanelin.Color("#0000CD")]
        [Quanelin.Localization.Display(810, 811)]
        Train = 11,
        
        [Quanelin.Color("#9400D3")]
        [Quanelin.Localization.Display(812, 813)]
        Truck = 12,
        
        [Quanelin.Localization.Display(814, 815)]
        [Quanelin.Color("#00BFFF")]
        Boat = 13,
        
        [Quanelin.Color("#800000")]
        [Quanelin.Localization.Display(816, 817)]
        Cat = 14,
        
        [Quanelin.Localization.Display(818, 819)]
        [Quanelin.Color("#000080")]
        Dog = 15,
        
        [Quanelin.Localization.Display(820, 821)]
        [Quanelin.Color("#A0522D")]
        Horse = 16,
        
        [Quanelin.Color("#90EE90")]
        [Quanelin.Localization.Display(822, 823)]
        LicensePlate = 17,
        
        [Quanelin.Localization.Display(824, 825)]
        [Quanelin.Color("#FFA500")]
        Vest = 18,
        
        [Quanelin.Localization.Display(826, 827)]
        [Quanelin.Color("#ADFF2F")]
        Helmet = 19,
        
        [Quanelin.Color("#0000FF")]
        [Quanelin.Localization.Display(828, 829)]
        Body = 20,
        
        [Quanelin.Localization.Display(830, 831)]
        [Quanelin.Color("#FFFF00")]
        Head = 21,
        
        [Quanelin.Color("#00FF7F")]
        [Quanelin.Localization.Display(832, 833)]
        PersonInHelmet = 22,
        
        [Quanelin.Localization.Display(834, 835)]
        [Quanelin.Color("#800080")]
        PersonInVest = 23,
        
        [Quanelin.Localization.Display(836, 837)]
        [Quanelin.Color("#FFFF00")]
        PersonInHelmetAndVest = 24,
        
        [Quanelin.Localization.Display(871, 872)]
        [Quanelin.Color("#FF1010")]
        NoMask = 25,
        
        [Quanelin.Color("#0F0FF0")]
        [Quanelin.Localization.Display(873, 874)]
        Mask = 26,
    }
    
    /// <summary>
    /// Updated is the zero default, not Added.
    /// </summary>
    public enum VideoWallEventMode
    {
        
        Updated = 0,
        
        Added = 1,
        
        Removed = 2,
    }
}

namespace CentralServer.Audit
{
    /// <summary>
    /// Values run 0 to 3 with UnknownClass as the default, and each member carries a Display
    /// attribute.
    /// </summary>
    public enum EventClass
    {
        
        [Quanelin.Localization.Display(127)]
        UnknownClass = 0,
        
        [Quanelin.Localization.Display(128)]
        ServerClass = 1,
        
        [Quanelin.Localization.Display(129)]
        DeviceClass = 2,
        
        [Quanelin.Localization.Display(130)]
        UserClass = 3,
    }
    
    /// <summary>
    /// Subclass numbers fall into ranges by name prefix: the User subclasses are 10001 to 10005,
    /// the Server ones 11001 and 11002, and the Device one 12001. UserActivitySubclass (10005) is
    /// declared after the server subclasses but falls numerically in the user range. Nothing in
    /// this enum links a subclass to an EventClass value, and UnknownSubclass (0) is the default.
    /// </summary>
    public enum EventSubclass
    {
        
        [Quanelin.Localization.Display(131)]
        UnknownSubclass = 0,
        
        [Quanelin.Localization.Display(132)]
        UserAuthSubclass = 10001,
        
        [Quanelin.Localization.Display(133)]
        UserDeviceAccessSubclass = 10002,
        
        [Quanelin.Localization.Display(134)]
        UserDeviceAdministerSubclass = 10003,
        
        [Quanelin.Localization.Display(135)]
        UserDeviceControlSubclass = 10004,
        
        [Quanelin.Localization.Display(136)]
        ServerEmergencySubclass = 11001,
        
        [Quanelin.Localization.Display(137)]
        ServerActivitySubclass = 11002,
        
        [Quanelin.Localization.Display(247)]
        UserActivitySubclass = 10005,
        
        [Quanelin.Localization.Display(138)]
        DeviceVideoActivitySubclass = 12001,
    }
}
