/*
 * Declares the overlay identifiers for video channels, web pages and the application window, and
 * tags each member with an OverlayTypeAttribute holding its default visibility and, for some
 * members, an Owner, a Hides list or an AccessLevel. The attributes are metadata that other code
 * reads by reflection on each enum member. Values are explicit and grouped in numeric blocks by
 * screen area, with gaps between blocks, so adding a member never renumbers the others. C# accepts
 * two members with the same value, so a new member needs a number not already used. The enum's
 * default value is 0, which is RecordingStatus and not Undefined (-1), so an unassigned
 * OverlayType field reads as a real overlay.
 */
namespace VELMERIX.Shared.Visibility
{
    /// <summary>
    /// The attribute on each member gives its default visibility; a member without one falls back
    /// to Hidden.
    /// </summary>
    public enum OverlayType
    {
        /// <summary>
        /// Marks "no owner" in OverlayTypeAttribute.Owner.
        /// </summary>
        Undefined = -1,

        // Channel Left Top
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] RecordingStatus = 0,
        /// <summary>
        /// MotionDetectionStatus through Bitrate share RecordingStatus's VisibileActive default and
        /// set no Owner, Hides or AccessLevel, so each entry in the left-top block stands on its
        /// own.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MotionDetectionStatus = 1,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoResolution = 2,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoCompression = 3,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoFrameRate = 4,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoBitrate = 5,
        /// <summary>
        /// Resolution, Compression, FrameRate and Bitrate (6 to 9) are values distinct from
        /// VideoResolution through VideoBitrate (2 to 5), and no attribute links the two sets.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] Resolution = 6,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] Compression = 7,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] FrameRate = 8,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] Bitrate = 9,

        // Channel Right Middle
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] PtzControlsToggle = 10,
        /// <summary>
        /// PtzControls and DigitalPtzControls each hide the other, so only one control set shows at
        /// a time.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Hides = new[] { OverlayType.DigitalPtzControls })] PtzControls = 11,
        /// <summary>
        /// Owner points at the parent overlay; the PtzOverlay children below chain one level
        /// further down.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzControls)] PtzToolbar = 12,
        /// <summary>
        /// PtzOverlay is owned by PtzControls and is itself the owner of 14 to 16, which makes it
        /// the only middle link in an owner chain in this enum. Walking Owner from PtzOverlayZoom
        /// goes to PtzOverlay and then to PtzControls, so it takes two steps to reach the top.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzControls)] PtzOverlay = 13,
        /// <summary>
        /// Zoom, focus and iris (14 to 16) name PtzOverlay as owner, not PtzControls.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzOverlay)] PtzOverlayZoom = 14,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzOverlay)] PtzOverlayFocus = 15,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzOverlay)] PtzOverlayIris = 16,
        /// <summary>
        /// Despite its prefix, PtzOverlayInput names PtzControls as owner directly, as
        /// PtzControlsPanel does, and not PtzOverlay.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzControls)] PtzOverlayInput = 17,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzControls)] PtzControlsPanel = 18,
        /// <summary>
        /// PtzClassicOverlay is the one child of PtzControls that starts Hidden; its siblings 12 to
        /// 18 all start VisibileActive.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Owner = OverlayType.PtzControls)] PtzClassicOverlay = 19,

        // Channel Right Middle
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] DigitalPtzControlsToggle = 30,
        /// <summary>
        /// This Hides list mirrors the one on PtzControls. The symmetry lives in two separate
        /// attributes, so editing one list without the other makes the hiding one-sided. As with 10
        /// and 11, the toggle at 30 starts visible while the controls behind it start Hidden.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Hides = new[] { OverlayType.PtzControls })] DigitalPtzControls = 31,
        /// <summary>
        /// Every child of DigitalPtzControls (32 to 37) names it directly as owner, so this group
        /// is one level deep, unlike the PTZ group above.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.DigitalPtzControls)] DigitalPtzToolbar = 32,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.DigitalPtzControls)] DigitalPtzPictureInPicture = 33,
        /// <summary>
        /// Hidden by default even though its owner's toolbar and picture-in-picture are visible.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Owner = OverlayType.DigitalPtzControls)] DigitalPtzZoom = 34,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.DigitalPtzControls)] DigitalPtzControlsPanel = 35,
        /// <summary>
        /// DigitalPtzOverlayZoom starts Hidden like DigitalPtzZoom at 34.
        /// DigitalPtzOverlayPictureInPicture at 37 starts VisibileActive like
        /// DigitalPtzPictureInPicture at 33.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Owner = OverlayType.DigitalPtzControls)] DigitalPtzOverlayZoom = 36,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.DigitalPtzControls)] DigitalPtzOverlayPictureInPicture = 37,

        // Channel Right Bottom
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] InstantPlaybackToggle = 50,
        /// <summary>
        /// SubstreamModeToggle (51) and SubstreamOption (62) are separate values, both
        /// VisibileActive, and no Owner ties the option to the toggle.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] SubstreamModeToggle = 51,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] ExportSnapshot = 52,
        /// <summary>
        /// InstantPlayback (54) is declared before UserBookmark (53), so declaration order and
        /// numeric order differ here. Enum.GetValues returns members sorted by unsigned value,
        /// which puts 53 before 54 and puts Undefined (-1) last.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] InstantPlayback = 54,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] UserBookmark = 53,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MotionGridToggle = 55,
        /// <summary>
        /// The grid starts hidden; MotionGridToggle at 55 is the visible control for it.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] MotionGrid = 56,
        /// <summary>
        /// MotionDetectionGrid also starts Hidden, but it has no Owner or Hides link to MotionGrid
        /// or to the toggle at 55.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] MotionDetectionGrid = 57,
        /// <summary>
        /// Both members of this pair (60 and 61) start VisibileActive. The PTZ pairs differ: there
        /// the controls behind the toggle start Hidden.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MaintainAspectRatioToggle = 60,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MaintainAspectRatio = 61,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] SubstreamOption = 62,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] AddBookmark = 63,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] RemoteControl = 64,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] SendtoArchiveSequence = 65,
        /// <summary>
        /// Values 58, 59, 68 and 69 are unused in this block; the audio block begins at 70.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] SendToMotionExplorer = 66,
        /// <summary>
        /// The settings offer no "always" and no "if selected" mode for it, so it starts hidden.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] MaximizeChannel = 67,

        // Channel Right Bottom!
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] InputAudioToggle = 70,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] OutputAudioToggle = 71,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] Audio = 72,
        /// <summary>
        /// Audio and Microphone take the same VisibileActive default as the toggles at 70 and 71,
        /// with no Owner linking them.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] Microphone = 73,
        /// <summary>
        /// Always visible, unlike the toggles above that show only when active.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] UserButtons = 80,
        /// <summary>
        /// CustomButtons matches UserButtons: VisibileAlways with no AccessLevel set.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] CustomButtons = 81,

        // Channelbar
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Title = 100,
        /// <summary>
        /// Close and Lock share Title's VisibileAlways default. Like ViewPortTitle and StreamLock,
        /// they set no AccessLevel.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Close = 101,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Lock = 102,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] ViewPortTitle = 103,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] StreamLock = 104,
        /// <summary>
        /// Among the notification entries, the toggle (110) and the pane (112) start
        /// VisibileActive, while Notifications itself (111) is VisibileAlways.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] NotificationsToggle = 110,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Notifications = 111,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] NotificationsPane = 112,
        /// <summary>
        /// BookmarkIcon is the only channelbar entry (100 to 113) marked ReadOnly; the others set
        /// no AccessLevel.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] BookmarkIcon = 113,

        // Key Presses
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VideoWallStatus = 200,
        /// <summary>
        /// Of the two key-press entries, only VideoWall is ReadOnly; VideoWallStatus sets no
        /// AccessLevel.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] VideoWall = 201,

        // VCA
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaZones = 300,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaCounters = 301,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaBlobs = 302,
        /// <summary>
        /// Calibration aids and system messages start hidden, while the other VCA overlays are
        /// always shown.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] VcaCalibrationHorizon = 303,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] VcaCalibrationSolidGrid = 304,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] VcaSystemMessages = 305,
        /// <summary>
        /// From VcaObjects (306) on, the VCA block returns to VisibileAlways, so the Hidden entries
        /// there are exactly 303 to 305.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaObjects = 306,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaNonAlarmedObjects = 307,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaSpeed = 308,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaHeight = 309,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaArea = 310,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaClass = 311,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaIdentifier = 312,
        /// <summary>
        /// VisualObjects has no Vca prefix, but it sits inside the 300 block with the same
        /// VisibileAlways default.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VisualObjects = 313,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaValue = 314,
        /// <summary>
        /// DrawZones and DrawCounters (315, 316) are values separate from VcaZones and VcaCounters
        /// (300, 301), and no attribute ties them together.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] DrawZones = 315,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] DrawCounters = 316,

        // Playback
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] PlaybackMarker = 400,
        /// <summary>
        /// Timestamp, like PlaybackMarker, is VisibileAlways with no AccessLevel set; values 402 to
        /// 499 are unused.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Timestamp = 401,

        // Web pages: the settings offer the navigation buttons; the commands of a page follow the
        // administrator's configuration.
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] WebBrowserRefresh = 500,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] WebBrowserNavigateBack = 501,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] WebBrowserNavigateForward = 502,
        /// <summary>
        /// The ReadOnly commands 510 to 512 sit ten above the navigation buttons 500 to 502 that
        /// they match by name. Only the numbering pairs them, and the commands 513 to 515 have no
        /// button counterpart.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] ReloadCommand = 510,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NavigateBackCommand = 511,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NavigateForwardCommand = 512,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] CameraCommand = 513,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MicrophoneCommand = 514,
        /// <summary>
        /// DesktopCaptureCommand ends the 500 block at 515; values 503 to 509 and 516 to 999 are
        /// unused.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] DesktopCaptureCommand = 515,

        // Application: window, menus, panes, foregrounds and layout trees. These are set by the
        // administrator (the admin configuration) and are not on the user's settings pages, so the
        // user may not overwrite them.
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorTitle = 1000,
        /// <summary>
        /// Every member from 1000 to 1053 has the same pair of settings, VisibileAlways and
        /// ReadOnly. A new application entry that leaves out AccessLevel would differ from all its
        /// siblings.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorFileButtonMenu = 1001,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorEditButtonMenu = 1002,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorViewButtonMenu = 1003,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorToolsButtonMenu = 1004,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorConnectionsButtonMenu = 1005,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MonitorHelpButtonMenu = 1006,
        /// <summary>
        /// The application block leaves gaps between subgroups: 1000 to 1007 for menus and
        /// connections, 1010 to 1011 for bars, 1020 to 1026 for panes, then 1030 to 1032, 1040 to
        /// 1044 for layouts, and 1050 to 1053 for notification tab entries.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] ToggleConnections = 1007,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] Toolbar = 1010,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] StatusBar = 1011,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] LayoutChangeArea = 1020,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] CameraPlaybackPane = 1021,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] LayoutsPane = 1022,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] MapsPane = 1023,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] UserButtonsPane = 1024,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NamedRecord = 1025,
        /// <summary>
        /// exChannelsPane and ptsArchivePlayer begin in lower case. Enum.Parse and Enum.TryParse
        /// compare names case-sensitively unless told to ignore case, so string lookups must use
        /// this exact casing.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] exChannelsPane = 1026,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] Reports = 1030,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] HttpPlugin = 1031,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] ptsArchivePlayer = 1032,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] Layouts = 1040,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] LayoutTemplates = 1041,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] LayoutSequences = 1042,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] ServerLayouts = 1043,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] ServerLayoutTemplates = 1044,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NotificationsNotificationTabNew = 1050,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NotificationsNotificationTabEdit = 1051,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NotificationsNotificationTabEditPinned = 1052,
        /// <summary>
        /// The last member has no trailing comma, so appending a new member after it needs a comma
        /// added here.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways, AccessLevel = AccessLevel.ReadOnly)] NotificationsNotificationTabPinLockUnlock = 1053
    }
}
