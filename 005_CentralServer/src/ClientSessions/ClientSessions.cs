// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace ClientSessions
{
    public struct CAccessControlData { }
    public struct CAccessControlEventData { }
    public struct CAdminSessionRequest { }
    public struct CArchiveRelationData
    {
        public struct CArray { }
    }
    public struct CArchiveStreamData
    {
        public struct CArray { }
    }
    public struct CBookmarkCommentData { }
    public struct CBookmarkData { }
    public struct CChannelData { }
    public struct CChannelItemData { }
    public struct CClientUnitData { }
    public struct CControlPanel { }
    public struct CControlPanelItemValue { }
    public struct CDataProviderData { }
    public struct CDataProviderResourceData { }
    public struct CDataProviderServerResourceData { }
    public struct CErrorNotificationVideoWallCommandData { }
    public struct CExternalServiceData { }
    public struct CExternalServiceGroupData { }
    public struct CExternalServiceSearchRequest
    {
        public struct CItem { }
    }
    public struct CExternalServiceSubscriptionsData
    {
        public struct CItem { }
    }
    public struct CHighlightOnMapVideoWallCommandData { }
    public struct CLayoutData { }
    public struct CLayoutSequenceVideoWallCommandData { }
    public struct CLayoutTemplateData { }
    public struct COAuth2ClientAuthData { }
    public struct CPopupObjectVideoWallCommandData { }
    public struct CRelationData { }
    public struct CResourceData { }
    public struct CSearchAccessControlCardHolderRequest { }
    public struct CSecurityAction { }
    public struct CSecurityItem { }
    public struct CSecurityItemData { }
    public struct CSecurityStatus { }
    public struct CServerData { }
    public struct CShowMessageCommandData { }
    public struct CUserSessionStatusData { }
    public struct CUserSessionStatusResponse { }
    public struct CVcaCounterData { }
    public struct CVideoWallCommandData { }
    public struct CVideoWallData { }
    public struct CViewPortVideoWallCommandData { }
}
