namespace VELMERIX.Application.Services.LayoutAppearance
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
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MotionDetectionStatus = 1,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoResolution = 2,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoCompression = 3,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoFrameRate = 4,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] VideoBitrate = 5,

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
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzControls)] PtzOverlay = 13,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzOverlay)] PtzOverlayZoom = 14,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzOverlay)] PtzOverlayFocus = 15,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzOverlay)] PtzOverlayIris = 16,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.PtzControls)] PtzOverlayInput = 17,

        // Channel Right Middle
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] DigitalPtzControlsToggle = 30,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Hides = new[] { OverlayType.PtzControls })] DigitalPtzControls = 31,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.DigitalPtzControls)] DigitalPtzToolbar = 32,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive, Owner = OverlayType.DigitalPtzControls)] DigitalPtzPictureInPicture = 33,
        /// <summary>
        /// Hidden by default even though its owner's toolbar and picture-in-picture are visible.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden, Owner = OverlayType.DigitalPtzControls)] DigitalPtzZoom = 34,

        // Channel Right Bottom
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] InstantPlaybackToggle = 50,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] SubstreamModeToggle = 51,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] ExportSnapshot = 52,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] UserBookmark = 53,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MotionGridToggle = 55,
        /// <summary>
        /// The grid starts hidden; MotionGridToggle at 55 is the visible control for it.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.Hidden)] MotionGrid = 56,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] MaintainAspectRatioToggle = 60,

        // Channel Right Bottom!
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] InputAudioToggle = 70,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] OutputAudioToggle = 71,
        /// <summary>
        /// Always visible, unlike the toggles above that show only when active.
        /// </summary>
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] UserButtons = 80,

        // Channelbar
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Title = 100,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Close = 101,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Lock = 102,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileActive)] NotificationsToggle = 110,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] Notifications = 111,

        // Key Presses
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VideoWallStatus = 200,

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
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaObjects = 306,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaNonAlarmedObjects = 307,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaSpeed = 308,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaHeight = 309,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaArea = 310,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaClass = 311,
        [OverlayTypeAttribute(DefaultVisibilityMode = OverlayVisibilityMode.VisibileAlways)] VcaIdentifier = 312
    }
}
