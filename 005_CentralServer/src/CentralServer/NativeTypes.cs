// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

using System.Runtime.InteropServices;

namespace CentralServer
{
    /// <summary>
    /// Every empty struct in this file works as an opaque tag type: with no fields, managed code
    /// can only carry and compare pointers to it, so its C# layout never has to match the native
    /// record it names.
    /// </summary>
    public struct AccessRef { }
    public struct ActionRef { }
    public struct CAccessControlEventDescription { }
    public struct CAccessControlSystemActionParameters { }
    public partial struct CArchiveStatisticData
    {
        /// <summary>
        /// Nested types are separate from same-named ones under other parents, so this CServer* and
        /// CChannelReplicationData.CServer* are different pointer types, and mixing them needs an
        /// explicit cast.
        /// </summary>
        public struct CServer { }
        public struct CStorages { }
    }
    public struct CAuditLogActionParameter { }
    public struct CAvailableEncryptionResponse { }
    public struct CBackupEventHandlerWrapper { }
    public partial struct CBinaryData { }
    public struct CBolidOrionConfigData { }
    public struct CBookmarkEscalationRuleData { }
    public struct CCamioBox { }
    public struct CCamioCamera { }
    public struct CCamioEvent { }
    public partial struct CChannelDigitalInputData
    {
        /// <summary>
        /// This type is reached as CChannelDigitalInputData.CAPABILITIES, so any signature that
        /// takes this pointer has to spell out the parent name.
        /// </summary>
        public struct CAPABILITIES { }
    }
    public partial struct CChannelHealthStatusData
    {
        public struct CStreamRecordingProfiles { }
    }
    public partial struct CChannelReplicationData
    {
        public struct CServer { }
    }
    public struct CComPortListData { }
    public partial struct CControlPanelData { }
    public partial struct CControlPanelItemData { }
    public partial struct CCounterReportConfigData
    {
        public struct CCounter { }
    }
    public struct CCreatedIdentifierMapData { }
    public partial struct CDataSourceProfilePosConfigData
    {
        public struct CRule { }
    }
    public struct CDataSourceReceivedData { }
    public struct CDeviceDigitalOutputData { }
    public struct CDeviceDigitalStateData { }
    public struct CDeviceModelData { }
    /// <summary>
    /// A CDeviceModelDatas* is a different pointer type from a CDeviceModelData*, and indexing it
    /// yields CDeviceModelDatas elements, not CDeviceModelData ones.
    /// </summary>
    public struct CDeviceModelDatas { }
    public struct CDigitalInputParameter { }
    public struct CDigitalOutputParameter { }
    public struct CErrorResponse { }
    public struct CExecuteDeviceCommandRequestData { }
    public struct CExecuteDeviceCommandResponseData { }
    public struct CExportSnapshot { }
    public partial struct CExternalDatabaseData { }
    public struct CExternalServiceActionParameter { }
    public struct CExternalServiceData { }
    public struct CExternalServiceEventData { }
    public struct CExternalServiceEventDataArray { }
    public struct CExternalUser { }
    public struct CExternalUserGroup { }
    public struct CFoundServerData { }
    public struct CGeoMapUrl { }
    public struct CGeoPositionExtenalData { }
    public partial struct CGsmModemData
    {
        public struct CCustomCommand { }
    }
    public struct CHostPingRequest { }
    public struct CIndicatorStateData { }
    public partial struct CInstallationPackageData
    {
        /// <summary>
        /// CInstallationPackageData.CItem and CResourcesPermissionData.CItem share a short name but
        /// are unrelated types, so code must name the parent to pick one.
        /// </summary>
        public struct CItem { }
    }
    public struct CLensArrayData { }
    public struct CLensData { }
    public struct CLocalServerConfigData { }
    public struct CMotionIntervalProviderRequest { }
    public partial struct CMqttClientData
    {
        public struct CWill { }
    }
    public struct CObjectListData { }
    public struct CObjectRequestData { }
    public partial struct CObjectRequestResult
    {
        public struct CDependencyItem { }
    }
    public struct CObjectRequestResultData { }
    public struct CObjectVersionData { }
    public partial struct COnvifServerChannelData { }
    public partial struct COnvifServerData { }
    public struct COpcServerClassData { }
    public struct CPTZPresetParameter { }
    /// <summary>
    /// C# gives an empty struct a size of one byte, so sizeof(CPoint) and pointer arithmetic such
    /// as p + 1 on a CPoint* step by one byte, not by the native record size; the same holds for
    /// CRectangle and every other empty struct here.
    /// </summary>
    public struct CPoint { }
    public struct CPoliciesData { }
    public struct CPopupObjectParameter { }
    public struct CPtzToursData { }
    public partial struct CQuickAccessItemData { }
    public struct CRecordingDiskCountersData { }
    public struct CRectangle { }
    public struct CRelationTypeDatas { }
    public struct CRequestOperationData { }
    public struct CResourceDatas { }
    public partial struct CResourceFolderRelationData { }
    public partial struct CResourceIconData { }
    public partial struct CResourcesPermissionData
    {
        public struct CItem { }
    }
    public struct CResourcesPermissionsData { }
    /// <summary>
    /// CBackupEventHandlerWrapper and CRestoreEventHandlerWrapper are distinct tag types, so a
    /// backup handler pointer cannot be passed where a restore one is expected without a cast.
    /// </summary>
    public struct CRestoreEventHandlerWrapper { }
    public struct CRunProgramData { }
    public struct CServerConfigurationData { }
    public struct CServerData { }
    public struct CServerFolders { }
    public struct CServerStatusDatas { }
    public struct CServerStatusRequest { }
    public struct CServerStorageDirectoryData { }
    public struct CSmsData { }
    public struct CSnmpTrapParameters { }
    public partial struct CSoftwareCounterData { }
    public struct CStartAudioOutput { }
    public struct CStorageDiskData { }
    public partial struct CTagData { }
    public struct CTaggingTestRequest { }
    public struct CTextRequest { }
    public struct CUpdateRequestData { }
    /// <summary>
    /// The 2 suffix makes a separate type: a CUpdateRequestData2* does not convert implicitly to a
    /// CUpdateRequestData*, and the same holds for the two result types below.
    /// </summary>
    public struct CUpdateRequestData2 { }
    public struct CUpdateResultData { }
    public struct CUpdateResultData2 { }
    public struct CUserEffectivePrivileges { }
    public partial struct CUserFolderRelationData { }
    public struct CVariableConditionParameters { }
    public partial struct CVariableData { }
    public partial struct CVcaCounterData { }
    public struct CVcaCounterDefinitionData { }
    public struct CVcaCounterValue { }
    public struct CVcaCounterValuesData { }
    public struct CVcaRuleParameter { }
    /// <summary>
    /// The Ref structs from here on are tags like the C-prefixed ones, and ControlPanelItemRef and
    /// CControlPanelItemData are unrelated types despite the shared stem.
    /// </summary>
    public struct ControlPanelItemRef { }
    public struct ControlPanelRef { }
    public struct DataSourceRef { }
    public struct EventRef { }
    public struct ItemHeader { }
    public struct OnvifChannelRef { }
    public struct ResourceIconRef { }
    public struct ScheduledRef { }
    /// <summary>
    /// Serialization is a struct here, not a namespace or class, so it can be used as a pointer
    /// target like the other tags.
    /// </summary>
    public struct Serialization { }
    public struct SoftwareCounterRef { }
    public struct TriggerRef { }
}
