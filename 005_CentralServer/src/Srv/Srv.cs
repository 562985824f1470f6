// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace Srv
{
    public partial struct CChannelCapabilitiesChangedHandlerWrapper
    {
        public struct CCapabilitiesChangedNotifyAction { }
    }
    public partial struct CChannelNotificationsHandlerWrapper
    {
        public struct CNotificationNotifyAction { }
    }
    public partial struct CDomainStatusHandlerWrapper
    {
        /// <summary>
        /// The nested action records are distinct types, so a pointer to one converts to another
        /// only by an explicit cast.
        /// </summary>
        public struct CAlertBookmarksAction { }
        public struct CExternalServiceEventAction { }
        public struct CExternalServiceSearchResult { }
        public struct CLicenseInfoAction { }
        public struct CResourcesAction { }
        public struct CShowCommandAction { }
        public struct CUpgradeAction { }
        public struct CVideoWallAction { }
    }
    public struct CInvestigationPlayerHandlerWrapper { }
    public partial struct CMapStatusHandlerWrapper
    {
        public struct CAction { }
    }
    public struct CPlayerUserData { }
    public partial struct ChannelCapabilitiesHandlerList
    {
        /// <summary>
        /// Each handler list struct here declares its own CManagedNotificationHandlerList; they
        /// share a simple name but are distinct types, so code must name them through their outer
        /// struct, such as ChannelCapabilitiesHandlerList.CManagedNotificationHandlerList.
        /// </summary>
        public struct CManagedNotificationHandlerList { }
    }
    public partial struct ChannelNotificationsHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    public partial struct ConnectionStatusHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    /// <summary>
    /// These records have no fields, so C# gives each a sizeof of 1; pointer arithmetic or
    /// stackalloc over them steps one byte, not the native size, so they serve only as pointer
    /// targets.
    /// </summary>
    public struct IChannel { }
    public struct IControlPanel { }
    public struct IInvestigationPlayer { }
    public struct IMap { }
    public struct IMotionIntervalReader { }
    public struct ISampleHelper { }
    public struct IStreamIntervalReader { }
    public struct IVcaProvider { }
    public struct IVcaReportDataSession { }
    public partial struct MapStatusHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    public partial struct DomainStatusHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
}
