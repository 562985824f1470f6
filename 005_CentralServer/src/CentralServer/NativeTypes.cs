// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace CentralServer
{
    public struct AccessRef { }
    public struct ActionRef { }
    public struct CAccessControlConfiguration
    {
        public struct CSeverity { }
    }
    public struct CAccessControlData { }
    public struct CAccessControlEventDescription { }
    public struct CAccessControlSystemActionParameters { }
    public struct CArchiveStatisticData
    {
        public struct CChannel { }
        public struct CServer { }
        public struct CStorage { }
        public struct CStorages { }
        public struct CStream { }
    }
    public struct CAuditLogActionParameter { }
    public struct CAuthNotificationData { }
    public struct CAutoBackupConfigurationData { }
    public struct CAvailableEncryptionResponse { }
    public struct CBackupEventHandlerWrapper { }
    public struct CBackupFileData { }
    public struct CBackupResultData { }
    public struct CBinaryData { }
    public struct CBolidOrionConfigData { }
    public struct CBookmarkEscalationRuleData { }
    public struct CCamioBox { }
    public struct CCamioCamera { }
    public struct CCamioEvent { }
    public struct CChannelDigitalInputData
    {
        public struct CAPABILITIES { }
    }
    public struct CChannelHealthStatusData
    {
        public struct CStreamRecordingProfiles { }
    }
    public struct CChannelReplicationData
    {
        public struct CServer { }
    }
    public struct CClientUnitData { }
    public struct CComPortListData { }
    public struct CConnectionData { }
    public struct CControlPanelData { }
    public struct CControlPanelItemData { }
    public struct CCounterReportConfigData
    {
        public struct CCounter { }
    }
    public struct CCreatedIdentifierMapData { }
    public struct CDataSourceData { }
    public struct CDataSourceProfileData { }
    public struct CDataSourceProfilePosConfigData
    {
        public struct CRule { }
    }
    public struct CDataSourceReceivedData { }
    public struct CDeviceData { }
    public struct CDeviceDigitalOutputData { }
    public struct CDeviceDigitalStateData { }
    public struct CDeviceModelData { }
    public struct CDeviceModelDatas { }
    public struct CDigitalInputParameter { }
    public struct CDigitalOutputParameter { }
    public struct CErrorResponse { }
    public struct CEventActionRuleData { }
    public struct CEventScheduleItemData { }
    public struct CExecuteDeviceCommandRequestData { }
    public struct CExecuteDeviceCommandResponseData { }
    public struct CExportSnapshot { }
    public struct CExternalDatabaseData { }
    public struct CExternalServiceActionParameter { }
    public struct CExternalServiceData { }
    public struct CExternalServiceEventData { }
    public struct CExternalServiceEventDataArray { }
    public struct CExternalServiceReportConfigData
    {
        public struct CItem { }
    }
    public struct CExternalUser { }
    public struct CExternalUserGroup { }
    public struct CFoundServerData { }
    public struct CGenericStatus { }
    public struct CGeoMapUrl { }
    public struct CGeoPositionExtenalData { }
    public struct CGsmModemData
    {
        public struct CCustomCommand { }
    }
    public struct CHostPingRequest { }
    public struct CHttpsCertificateData { }
    public struct CIndicatorStateData { }
    public struct CIndicatorStatusData { }
    public struct CInstallationPackageData
    {
        public struct CItem { }
    }
    public struct CLayoutData { }
    public struct CLayoutTemplateData { }
    public struct CLayoutViewPortData { }
    public struct CLensArrayData { }
    public struct CLensData { }
    public struct CLocalServerConfigData { }
    public struct CMotionIntervalProviderRequest { }
    public struct CMqttClientData
    {
        public struct CWill { }
    }
    public struct CNameIdentifierPairData { }
    public struct COAuth2AuthProviderData { }
    public struct CObjectData { }
    public struct CObjectListData { }
    public struct CObjectRequestData { }
    public struct CObjectRequestResult
    {
        public struct CDependencyItem { }
    }
    public struct CObjectRequestResultData { }
    public struct CObjectVersionData { }
    public struct COnvifServerChannelData { }
    public struct COnvifServerData { }
    public struct COpcClientConfigData { }
    public struct COpcClientStatusData { }
    public struct COpcServerClassData { }
    public struct CPTZPresetParameter { }
    public struct CPassword { }
    public struct CPermissionData { }
    public struct CPoint { }
    public struct CPoliciesData { }
    public struct CPopupObjectParameter { }
    public struct CPtzToursData { }
    public struct CQuickAccessItemData { }
    public struct CRecordingDiskCountersData { }
    public struct CRectangle { }
    public struct CRelationData { }
    public struct CRelationTypeDatas { }
    public struct CReportConfigData { }
    public struct CReportStatusData { }
    public struct CRequestOperationData { }
    public struct CResourceDatas { }
    public struct CResourceFolderRelationData { }
    public struct CResourceIconData { }
    public struct CResourcesPermissionData
    {
        public struct CItem { }
    }
    public struct CResourcesPermissionsData { }
    public struct CRestoreEventHandlerWrapper { }
    public struct CRunProgramData { }
    public struct CSequenceLayoutData { }
    public struct CServerConfigurationData { }
    public struct CServerData { }
    public struct CServerDirectoryKeyData { }
    public struct CServerFolders { }
    public struct CServerPerformanceStatusData { }
    public struct CServerStatusData { }
    public struct CServerStatusDatas { }
    public struct CServerStatusRequest { }
    public struct CServerStorageData { }
    public struct CServerStorageDirectoryData { }
    public struct CSharedChannelData { }
    public struct CSmsData { }
    public struct CSnmpTrapParameters { }
    public struct CSoftwareCounterData { }
    public struct CSourceItemData { }
    public struct CStartAudioOutput { }
    public struct CStatusProblem { }
    public struct CStorageDiskData { }
    public struct CSubjectFrData { }
    public struct CSubjectLprData { }
    public struct CTagData { }
    public struct CTaggingTestRequest { }
    public struct CTagsMatchedParameters { }
    public struct CTextRequest { }
    public struct CTimeSeriesDatabaseData { }
    public struct CUpdateRequestData { }
    public struct CUpdateRequestData2 { }
    public struct CUpdateResultData { }
    public struct CUpdateResultData2 { }
    public struct CUserData { }
    public struct CUserEffectivePrivileges { }
    public struct CUserFolderRelationData { }
    public struct CUserProfileData { }
    public struct CVariableConditionParameters { }
    public struct CVariableData { }
    public struct CVcaCounterData { }
    public struct CVcaCounterDefinitionData { }
    public struct CVcaCounterValue { }
    public struct CVcaCounterValuesData { }
    public struct CVcaRuleParameter { }
    public struct CVideoWallData { }
    public struct CVideoWallScreenData { }
    public struct CVisualLayoutData { }
    public struct ControlPanelItemRef { }
    public struct ControlPanelRef { }
    public struct DataSourceRef { }
    public struct EventRef { }
    public struct ItemHeader { }
    public struct OnvifChannelRef { }
    public struct ResourceIconRef { }
    public struct ScheduledRef { }
    public struct Serialization { }
    public struct SoftwareCounterRef { }
    public struct TriggerRef { }
}
