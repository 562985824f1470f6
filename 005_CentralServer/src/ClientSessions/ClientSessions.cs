// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace ClientSessions
{
    public struct CAdminSessionRequest { }
    public partial struct CArchiveRelationData
    {
        public struct CArray { }
    }
    public partial struct CArchiveStreamData
    {
        public struct CArray { }
    }
    public struct CChannelItemData { }
    public struct CDataProviderData { }
    public struct CDataProviderResourceData { }
    public struct CDataProviderServerResourceData { }
    public struct CErrorNotificationVideoWallCommandData { }
    public struct CExternalServiceData { }
    public struct CExternalServiceGroupData { }
    public partial struct CExternalServiceSearchRequest
    {
        public struct CItem { }
    }
    public partial struct CExternalServiceSubscriptionsData
    {
        public struct CItem { }
    }
    public struct COAuth2ClientAuthData { }
    public struct CSearchAccessControlCardHolderRequest { }
    public struct CSecurityAction { }
    public struct CSecurityStatus { }
    public struct CUserSessionStatusData { }
    public struct CUserSessionStatusResponse { }
    public struct CVcaCounterData { }
}
