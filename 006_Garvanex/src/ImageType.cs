namespace Garvanex
{
    /// <summary>
    /// "Stores" the indexes for the ImageList in MainForm.
    /// </summary>
    public enum ImageType
    {
        #region Public Properties

        /// <summary>
        /// Generic image.
        /// </summary>
        None = 0,

        /// <summary>
        /// Organization node image.
        /// </summary>
        Organization,

        /// <summary>
        /// Server node image.
        /// </summary>
        Server,

        /// <summary>
        /// Server node image.
        /// </summary>
        CentralServer,

        /// <summary>
        /// Server node image.
        /// </summary>
        FailoverServer,

        /// <summary>
        /// ServerGroup node image.
        /// </summary>
        ServerGroup,

        /// <summary>
        /// Server Connctions node image.
        /// </summary>
        ServerConnctions,

        /// <summary>
        /// User node image.
        /// </summary>
        User,

        /// <summary>
        /// UserGroup node image.
        /// </summary>
        UserGroup,

        /// <summary>
        /// Device node image.
        /// </summary>
        Device,

        /// <summary>
        /// DeviceGroup node image.
        /// </summary>
        DeviceGroup,

        /// <summary>
        /// Channel node image.
        /// </summary>
        Channel,

        /// <summary>
        /// ChannelGroup node image.
        /// </summary>
        ChannelGroup,

        /// <summary>
        /// RecordingConfig node image.
        /// </summary>
        RecordingConfig,

        /// <summary>
        /// RecordingProfile node image.
        /// </summary>
        RecordingProfile,

        /// <summary>
        /// RecordingSchedule node image.
        /// </summary>
        RecordingSchedule,

        /// <summary>
        /// Map node image.
        /// </summary>
        Map,

        /// <summary>
        /// MapGroup node image.
        /// </summary>
        MapGroup,

        /// <summary>
        /// EventActionRule node image.
        /// </summary>
        EventActionRule,

        /// <summary>
        /// GlobalEvent node image.
        /// </summary>
        GlobalEvent,

        /// <summary>
        /// EventCondition node image.
        /// </summary>
        EventCondition,

        /// <summary>
        /// Schedule node image.
        /// </summary>
        EventSchedule,

        /// <summary>
        /// Event node image.
        /// </summary>
        Event,

        /// <summary>
        /// Action node image.
        /// </summary>
        Action,

        /// <summary>
        /// Timer node image.
        /// </summary>
        Timer,

        /// <summary>
        /// MailServer node image.
        /// </summary>
        MailServer,

        /// <summary>
        /// FailoverCluster node image.
        /// </summary>
        FailoverCluster,

        /// <summary>
        /// LayoutTemplate node image.
        /// </summary>
        LayoutTemplate,

        /// <summary>
        /// VisualGroup node image.
        /// </summary>
        VisualGroup,

        /// <summary>
        /// Configuration node image.
        /// </summary>
        Configuration,

        /// <summary>
        /// Monitoring node image.
        /// </summary>
        Monitoring,

        /// <summary>
        /// EventsActions node image.
        /// </summary>
        EventsActions,

        /// <summary>
        /// Ressources node image.
        /// </summary>
        Resources,

        /// <summary>
        /// Permissions node image.
        /// </summary>
        Permissions,

        /// <summary>
        /// Members node image.
        /// </summary>
        Mememers,

        /// <summary>
        /// Membership node image.
        /// </summary>
        Membership,

        /// <summary>
        /// Network node image.
        /// </summary>
        Network,

        /// <summary>
        /// Motion detector node image.
        /// </summary>
        MotionDetector,

        /// <summary>
        /// MapMarking node image.
        /// </summary>
        MapMarking,

        /// <summary>
        /// Audit
        /// </summary>
        Audit,

        /// <summary>
        /// Assign node image.
        /// </summary>
        Assign,

        /// <summary>
        /// Add node image.
        /// </summary>
        Add,

        /// <summary>
        /// Delete node image.
        /// </summary>
        Delete,

        /// <summary>
        /// Details node image.
        /// </summary>
        Details,

        /// <summary>
        /// Discovery node image.
        /// </summary>
        Discovery,

        /// <summary>
        /// Wizard node image.
        /// </summary>
        Wizard,

        /// <summary>
        /// Information Pane for form's help.
        /// </summary>
        Info,

        /// <summary>
        /// Question Pane for form's help.
        /// </summary>
        Question,

        /// <summary>
        /// Watchdog node image.
        /// </summary>
        Watchdog,

        /// <summary>
        /// Storage node image.
        /// </summary>
        Storage,

        /// <summary>
        /// YellowAlert node image.
        /// </summary>
        YellowAlert,

        /// <summary>
        /// Directory node image.
        /// </summary>
        Directory,

        /// <summary>
        /// Retention node image.
        /// </summary>
        Retention,

        /// <summary>
        /// Statistics node image.
        /// </summary>
        Statistics,

        /// <summary>
        /// Calendar node image.
        /// </summary>
        Calendar,

        /// <summary>
        /// Key node image.
        /// </summary>
        Key,

        /// <summary>
        /// Alert node image.
        /// </summary>
        Alert,

        /// <summary>
        /// Layout node image.
        /// </summary>
        Layout,

        /// <summary>
        /// LayoutGroup node image.
        /// </summary>
        LayoutGroup,

        /// <summary>
        /// VideoWall node image.
        /// </summary>
        VideoWall,

        /// <summary>
        /// VideoWallGroup node image.
        /// </summary>
        VideoWallGroup,

        /// <summary>
        /// UserButton node image.
        /// </summary>
        UserButton,

        /// <summary>
        /// UserButtonGroup node image.
        /// </summary>
        UserButtonGroup,

        /// <summary>
        /// Ldap node image.
        /// </summary>
        UserGroupLdap,

        /// <summary>
        /// ExternalService node image.
        /// </summary>
        ExternalService,

        /// <summary>
        /// ExternalServiceGroup node image.
        /// </summary>
        ExternalServiceGroup,

        /// <summary>
        /// Fallback node image.
        /// </summary>
        Fallback,

        /// <summary>
        /// Track node image.
        /// </summary>
        Track,

        /// <summary>
        /// Security Policy node image.
        /// </summary>
        SecurityPolicy,

        /// <summary>
        /// ShareChannel node image.
        /// </summary>
        SharedChannel,

        /// <summary>
        /// Bookmark node image.
        /// </summary>
        Bookmark,

        /// <summary>
        /// Snapshot node image.
        /// </summary>
        Snapshot,

        /// <summary>
        /// ClientNotification node image.
        /// </summary>
        ClientNotification,

        /// <summary>
        /// Audio node image.
        /// </summary>
        Audio,

        /// <summary>
        /// DataSource node image.
        /// </summary>
        DataSource,

        /// <summary>
        /// DataSourceProfile node image.
        /// </summary>
        DataSourceProfile,

        /// <summary>
        /// Dewarp node image.
        /// </summary>
        Dewarp,

        /// <summary>
        /// GeoMap node image.
        /// </summary>
        GeoMap,

        /// <summary>
        /// AdministrationProfile node image.
        /// </summary>
        AdministrationProfile,

        /// <summary>
        /// UserProfile node image.
        /// </summary>
        UserProfile,

        /// <summary>
        /// Stream node image.
        /// </summary>
        Stream,

        /// <summary>
        /// Generic image.
        /// </summary>
        File,

        /// <summary>
        /// Counter node image.
        /// </summary>
        Counter,

        /// <summary>
        /// Report node image.
        /// </summary>
        Report,

        /// <summary>
        /// Access control node image.
        /// </summary>
        AccessControl,

        /// <summary>
        /// Door node image.
        /// </summary>
        Door,

        /// <summary>
        /// Access control configuration node image.
        /// </summary>
        AccessControlConfig,

        /// <summary>
        /// Door closed node image.
        /// </summary>
        DoorClosed,

        /// <summary>
        /// Door open node image.
        /// </summary>
        DoorOpen,

        /// <summary>
        /// Door unknown node image.
        /// </summary>
        DoorUnknown,

        /// <summary>
        /// Lock locked node image.
        /// </summary>
        LockLocked,

        /// <summary>
        /// Lock unlocked node image.
        /// </summary>
        LockUnlocked,

        /// <summary>
        /// Lock unknow node image.
        /// </summary>
        LockUnknown,

        /// <summary>
        /// Opc node image.
        /// </summary>
        Opc,

        /// <summary>
        /// Opc client node image.
        /// </summary>
        OpcClient,

        /// <summary>
        /// Digital Certificate node image.
        /// </summary>
        DigitalCertificate,

        /// <summary>
        /// Pos node image.
        /// </summary>
        Pos,

        /// <summary>
        /// Disconnected node image.
        /// </summary>
        Disconnected,

        /// <summary>
        /// Indicator node image.
        /// </summary>
        Indicator,

        /// <summary>
        /// Inputs node image.
        /// </summary>
        Inputs,

        /// <summary>
        /// Outputs node image.
        /// </summary>
        Outputs,

        /// <summary>
        /// Shevron down icon image.
        /// </summary>
        ShevronDown,

        /// <summary>
        /// Shevron left icon image.
        /// </summary>
        ShevronLeft,

        /// <summary>
        /// Shevron right icon image.
        /// </summary>
        ShevronRight,

        /// <summary>
        /// Shevron up icon image.
        /// </summary>
        ShevronUp,

        /// <summary>
        /// Column freeze on
        /// </summary>
        ColumnFreezeOn,

        /// <summary>
        /// Column freeze off
        /// </summary>
        ColumnFreezeOff,

        /// <summary>
        /// Table settings
        /// </summary>
        TableSettings,

        /// <summary>
        /// Counter node image.
        /// </summary>
        VcaCounter,

        /// <summary>
        /// Variable node image.
        /// </summary>
        Variable,

        /// <summary>
        /// Timeserver node image.
        /// </summary>
        NtpServer,

        /// <summary>
        /// External database node image.
        /// </summary>
        ExternalDatabase,

        /// <summary>
        /// External audit node image.
        /// </summary>
        ExternalAudit,

        /// <summary>
        /// VCA node image.
        /// </summary>
        Vca,

        /// <summary>
        /// Database node image.
        /// </summary>
        Database,

        /// <summary>
        /// VCA polyline image.
        /// </summary>
        Polyline,

        /// <summary>
        /// VCA polygon image.
        /// </summary>
        Polygon,

        /// <summary>
        /// Vertical line image.
        /// </summary>
        VerticalLine,

        /// <summary>
        /// WebPage node image.
        /// </summary>
        WebPage,

        /// <summary>
        /// HtmlSource node image.
        /// </summary>
        HtmlSource,

        /// <summary>
        /// Vnc node image.
        /// </summary>
        Vnc,

        /// <summary>
        /// Tag node image.
        /// </summary>
        Tag,

        /// <summary>
        /// Generic subject image.
        /// </summary>
        Subject,

        /// <summary>
        /// Lpr subject image.
        /// </summary>
        LprSubject,

        /// <summary>
        /// Fr subject image.
        /// </summary>
        FrSubject,

        /// <summary>
        /// BlackSquare image.
        /// </summary>
        BlackSquare,

        /// <summary>
        /// BlackAlert image.
        /// </summary>
        BlackAlert,

        /// <summary>
        /// OrangeAlert image.
        /// </summary>
        OrangeAlert,

        /// <summary>
        /// Generic shield image.
        /// </summary>
        Shield,

        /// <summary>
        /// Orange shield image.
        /// </summary>
        OrangeShield,

        /// <summary>
        /// Cloud image.
        /// </summary>
        Cloud,

        /// <summary>
        /// Error image.
        /// </summary>
        Error,

        /// <summary>
        /// Refresh image.
        /// </summary>
        Refresh,

        /// <summary>
        /// Authentication node image.
        /// </summary>
        Authentication,

        /// <summary>
        /// GSM modem node image.
        /// </summary>
        GsmModem,

        /// <summary>
        /// MqttClient node image.
        /// </summary>
        MqttClient,

        /// <summary>
        /// PushNotification node image.
        /// </summary>
        PushNotification,

        /// <summary>
        /// DataChannel node image.
        /// </summary>
        DataChannel,

        /// <summary>
        /// DataChannelGroup node image.
        /// </summary>
        DataChannelGroup,

        /// <summary>
        /// Shortcut node image.
        /// </summary>
        Shortcut,

        /// <summary>
        /// External user node image.
        /// </summary>
        ExternalUser,

        /// <summary>
        /// Quick access node image.
        /// </summary>
        QuickAccess,

        /// <summary>
        /// Upgrade node image.
        /// </summary>
        Upgrade,

        /// <summary>
        /// Hotfix node image.
        /// </summary>
        Hotfix,

        /// <summary>
        /// Rectangle node image.
        /// </summary>
        Rectangle,

        /// <summary>
        /// Clone node image.
        /// </summary>
        Clone,

        /// <summary>
        /// Each member's numeric value is the position of its image in the MainForm image list,
        /// counting on from Clone; the list must hold images in exactly this order.
        /// </summary>
        Filter,
        /// <summary>
        /// Adding a member anywhere but the end shifts every later value and shows wrong images
        /// unless the image list is reordered too.
        /// </summary>
        Replication,

        /// <summary>
        /// Values follow on with no gaps; none are assigned explicitly after None = 0.
        /// </summary>
        Modbus,
        Onvif,

        /// <summary>
        /// Renaming is harmless to the indexes, but removing a member shifts all that follow.
        /// </summary>
        VideoSharing,

        /// <summary>
        /// The three security members sit together, so their images must be adjacent in the image
        /// list.
        /// </summary>
        SecurityZone,
        SecurityPartition,
        SecurityOutput,

        /// <summary>
        /// The five folder members take five consecutive image slots.
        /// </summary>
        Folder,
        Folders,
        FolderTree,
        DefaultFolder,
        FolderOutline,

        /// <summary>
        /// Separator still uses an index, so the image list needs an entry for it like any other
        /// member.
        /// </summary>
        Separator,
        ScheduledPermission,

        /// <summary>
        /// Group members follow their single counterparts, and the image list must follow the same
        /// order.
        /// </summary>
        ControlPanel,
        ControlPanelGroup,
        CrosslinkGroup,
        /// <summary>
        /// Pin and PinFilled are two separate slots, one after the other.
        /// </summary>
        Pin,
        PinFilled,

        Roi,

        Escalation,
        /// <summary>
        /// Last member and highest index; new images are safest added after it together with a
        /// matching image at the end of the list.
        /// </summary>
        QrCode
        #endregion Public Properties
    }
}
