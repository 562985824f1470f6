// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace Srv
{
    public struct CChannelCapabilitiesChangedHandlerWrapper
    {
        public struct CCapabilitiesChangedNotifyAction { }
    }
    public struct CChannelNotificationsHandlerWrapper
    {
        public struct CNotificationNotifyAction { }
    }
    public struct CDomainStatusHandlerWrapper
    {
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
    public struct CMapStatusHandlerWrapper
    {
        public struct CAction { }
    }
    public struct CPlayerUserData { }
    public struct ChannelCapabilitiesHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    public struct ChannelNotificationsHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    public struct ConnectionStatusHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    public struct IChannel { }
    public struct IControlPanel { }
    public struct IInvestigationPlayer { }
    public struct IMap { }
    public struct IMotionIntervalReader { }
    public struct ISampleHelper { }
    public struct IStreamIntervalReader { }
    public struct IVcaProvider { }
    public struct IVcaReportDataSession { }
    public struct MapStatusHandlerList
    {
        public struct CManagedNotificationHandlerList { }
    }
    public struct bjo
    {
        public struct CManagedNotificationHandlerList { }
    }
}
