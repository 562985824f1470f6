/*
 * Binds each native block type to the managed record whose declared layout describes it, and to
 * the offset in that record where the block begins, all through ReadRecordVariant. That reader
 * takes the record's field list, built by reflection on first use and kept in a locked shared
 * cache. It skips fields below the offset and writes the array's elements in turn to the rest.
 * Several differently named entry points make identical calls. One record can also be read from
 * different offsets, such as CEventData from 4 and from 24, so the entry point alone fixes the
 * offset.
 */
using CentralServer;
using NativeLists;

/// <summary>
/// The readers of the records' VARIANT form (see Module1.Variant.cs): each is handed a record at the
/// offset its caller names and reads the record's declared fields from there on.
/// </summary>
internal partial class Module1
{
    // CResourceData from offset 4.
    internal static unsafe void ApplyClientUnitGroupVariant(ClientUnitGroupFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// This makes the same call as ApplyClientUnitGroupVariant, as do the four below it, so every
    /// ClientUnitGroup entry point gives the same result. Changing the record or offset in one
    /// leaves the others as they are.
    /// </summary>
    internal static unsafe void AssignClientUnitGroupFields(ClientUnitGroupFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// The variant is only read and the block is only written; nothing is put into variant.
    /// </summary>
    internal static unsafe void ClientUnitGroupToVariant(ClientUnitGroupFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// A null variant, or one that is not an array of VARIANTs or a reference to one, makes the
    /// reader return with the block untouched.
    /// </summary>
    internal static unsafe void FillClientUnitGroupVariant(ClientUnitGroupFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// A VT_EMPTY or VT_NULL element still uses up its position but leaves its field as it was.
    /// </summary>
    internal static unsafe void SetClientUnitGroupAsVariant(ClientUnitGroupFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// Take a record with fields at 4, 8, 12 and 16 and an array of three elements. The elements go
    /// to block + 0, + 4 and + 8, and the field at 16 keeps its value.
    /// </summary>
    internal static unsafe void SetClientUnitGroupVariant(ClientUnitGroupFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// This reads CResourceData layout into a ChannelVariantData2. SetSharedChannelAsVariant reads
    /// CSharedChannelData into the same block type from the same offset, so the layout that applies
    /// depends on which one is called.
    /// </summary>
    internal static unsafe void FillChannelVariantData(ChannelVariantData2* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// Fields of list or map kind take up an element, but the reader passes over them and the list
    /// keeps what it holds.
    /// </summary>
    internal static unsafe void FillVariantListC(VariantListHandleC* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);
    /// <summary>
    /// The CResourceData field list is built once by reflection and cached by type, so every later
    /// call with this record reuses it.
    /// </summary>
    internal static unsafe void FillVariantListF(VariantListHandleF* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceData), 4, variant);

    // ItemHeader from offset 4.
    internal static unsafe void FillVariantList(VariantListHandle* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.ItemHeader), 4, variant);

    // CExternalServiceData from offset 24.
    internal static unsafe void ApplyExternalServiceVariant(ExternalServiceVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CExternalServiceData), 24, variant);

    // CVideoWallData from offset 24.
    internal static unsafe void ApplyVideoWallVariant(VideoWallVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CVideoWallData), 24, variant);

    // CAuthNotificationData from offset 24.
    internal static unsafe void AssignAuthNotificationVariant(AuthNotificationVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CAuthNotificationData), 24, variant);

    // CSourceData from offset 40.
    internal static unsafe void AssignChannelVariant(ChannelVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSourceData), 40, variant);

    // CRecordingGroupData from offset 24.
    internal static unsafe void AssignConfigVariant(ConfigVariantData2* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CRecordingGroupData), 24, variant);

    // CDeviceData from offset 24.
    internal static unsafe void AssignDeviceVariant(DeviceNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CDeviceData), 24, variant);
    /// <summary>
    /// This is the same read as AssignDeviceVariant. A CDeviceData field at 24 goes to block + 0,
    /// and one at 32 goes to block + 8.
    /// </summary>
    internal static unsafe void DeviceDataToVariant(DeviceNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CDeviceData), 24, variant);

    // CSubjectLprData from offset 44.
    internal static unsafe void AssignLprVariant(LprVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSubjectLprData), 44, variant);

    // CSubjectFrData from offset 44.
    internal static unsafe void AssignSubjectFrVariant(SubjectFrVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSubjectFrData), 44, variant);

    // COAuth2AuthProviderData from offset 24.
    internal static unsafe void AssignOAuth2Variant(OAuth2VariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.COAuth2AuthProviderData), 24, variant);

    // CRecordingProfileData from offset 24.
    internal static unsafe void AssignProfileVariant(ProfileVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CRecordingProfileData), 24, variant);

    // CSecurityItem from offset 24.
    internal static unsafe void AssignSecurityVariant(NativeSecurityVariantArrayDoor* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(ClientSessions.CSecurityItem), 24, variant);

    // CDoorConfigData from offset 24.
    internal static unsafe void SetDoorConfigAsVariant(NativeSecurityVariantArrayDoor* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CDoorConfigData), 24, variant);

    // CAccessControlData from offset 24.
    internal static unsafe void FillSecurityVariantArray(NativeSecurityVariantArray* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CAccessControlData), 24, variant);
    /// <summary>
    /// This is identical to FillSecurityVariantArray. A text field whose first word is zero is
    /// first set up as an empty string with the default manager, and only then given the element's
    /// text.
    /// </summary>
    internal static unsafe void SetAccessControlAsVariant(NativeSecurityVariantArray* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CAccessControlData), 24, variant);

    // CServerData from offset 24.
    internal static unsafe void AssignServerVariant(ServerVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerData), 24, variant);
    /// <summary>
    /// This is identical to AssignServerVariant. A bool field gets 1 for any non-zero number; a
    /// BSTR element counts as 0 here, so it stores 0.
    /// </summary>
    internal static unsafe void SetServerAsVariant(ServerVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerData), 24, variant);

    // CTimeSeriesDatabaseData from offset 24.
    internal static unsafe void AssignTimeSeriesVariant(TimeSeriesVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CTimeSeriesDatabaseData), 24, variant);

    // CUserData from offset 24.
    internal static unsafe void AssignUserVariant(UserVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CUserData), 24, variant);
    /// <summary>
    /// This is identical to AssignUserVariant. Integer elements pass through a double, except VT_I8
    /// and VT_UI8, which are read directly so that all 64 bits survive. The value is then cut to
    /// the field's size: 300 into a one-byte field stores 44.
    /// </summary>
    internal static unsafe void SetUserAsVariant(UserVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CUserData), 24, variant);

    // CVariableData from offset 24.
    internal static unsafe void AssignVariableVariant(VariableNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CVariableData), 24, variant);
    /// <summary>
    /// This is identical to AssignVariableVariant. For a BSTR field the old BSTR is freed before
    /// the new one is stored, so the slot must hold either zero or a live BSTR.
    /// </summary>
    internal static unsafe void VariableToVariant(VariableNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CVariableData), 24, variant);

    // CVcaCounterData from offset 24.
    internal static unsafe void AssignVcaCounterVariant(VcaCounterNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CVcaCounterData), 24, variant);
    /// <summary>
    /// This is identical to AssignVcaCounterVariant. A GUID field parses the element's text; text
    /// that is not a GUID, including a number's text, leaves the 16 bytes unchanged.
    /// </summary>
    internal static unsafe void VcaCounterToVariant(VcaCounterNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CVcaCounterData), 24, variant);

    // CBinaryData from offset 4.
    internal static unsafe void BinaryDataToVariant(BinaryDataNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CBinaryData), 4, variant);

    // CServerDirectoryKeyData from offset 0.
    internal static unsafe void DirectoryKeyToVariant(DirectoryKeyVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerDirectoryKeyData), 0, variant);
    /// <summary>
    /// This is identical to DirectoryKeyToVariant. Offset 0 means the block is the record's start
    /// and every field of CServerDirectoryKeyData is read.
    /// </summary>
    internal static unsafe void FillDirectoryKeyVariantData(DirectoryKeyVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerDirectoryKeyData), 0, variant);

    // CEventActionRuleData from offset 4.
    internal static unsafe void EventActionRuleToVariant(EventActionRuleNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CEventActionRuleData), 4, variant);
    /// <summary>
    /// This is identical to EventActionRuleToVariant. An element of type VT_BYREF|VT_VARIANT is
    /// followed once to the VARIANT it points at before being read.
    /// </summary>
    internal static unsafe void FillEventActionRule(EventActionRuleNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CEventActionRuleData), 4, variant);

    // CConnectionData from offset 4.
    internal static unsafe void FillConnectionVariantData(ConnectionVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CConnectionData), 4, variant);
    /// <summary>
    /// This is identical to FillConnectionVariantData. A VT_DATE element is read as a double, so a
    /// time fills a double field unchanged, while a float field gets the value narrowed.
    /// </summary>
    internal static unsafe void SetConnectionAsVariant(ConnectionVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CConnectionData), 4, variant);

    // CControlPanelItemData from offset 4.
    internal static unsafe void FillControlPanelItemStruct(ControlPanelItemStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CControlPanelItemData), 4, variant);
    /// <summary>
    /// This is identical to FillControlPanelItemStruct. When a text field is filled from a number
    /// element, the number is formatted with the invariant culture, so 2.5 becomes "2.5" whatever
    /// the thread's culture is.
    /// </summary>
    internal static unsafe void SetControlPanelItemVariant(ControlPanelItemStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CControlPanelItemData), 4, variant);

    // CControlPanelData from offset 24.
    internal static unsafe void FillControlPanelStruct(ControlPanelStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CControlPanelData), 24, variant);
    /// <summary>
    /// This is identical to FillControlPanelStruct. A VARIANT field is filled with VariantCopy, so
    /// the field gets its own copy and the caller's array keeps its element.
    /// </summary>
    internal static unsafe void SetControlPanelVariant(ControlPanelStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CControlPanelData), 24, variant);

    // CEventData from offset 4.
    internal static unsafe void FillEventNativeStruct(EventNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CEventData), 4, variant);

    // CExternalDatabaseData from offset 4.
    internal static unsafe void FillExternalDatabaseFields(ExternalDatabaseFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CExternalDatabaseData), 4, variant);
    /// <summary>
    /// This is identical to FillExternalDatabaseFields. The element for a nested record field must
    /// itself be an array of VARIANTs, and it is read from that record's offset 0 relative to the
    /// field's slot.
    /// </summary>
    internal static unsafe void SetExternalDatabaseAsVariant(ExternalDatabaseFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CExternalDatabaseData), 4, variant);

    // CHttpsCertificateData from offset 24.
    internal static unsafe void FillHttpsVariantData(HttpsVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CHttpsCertificateData), 24, variant);
    /// <summary>
    /// This is identical to FillHttpsVariantData. Fields that share one offset give one element: a
    /// plain kind stands for the slot before a nested record, and a nested record before a list.
    /// </summary>
    internal static unsafe void HttpsCertificateToVariant(HttpsVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CHttpsCertificateData), 24, variant);

    // CLayoutData from offset 48.
    internal static unsafe void FillLayoutVariant(LayoutVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CLayoutData), 48, variant);

    // CNetworkData from offset 24.
    internal static unsafe void FillNetworkVariant(NetworkVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CNetworkData), 24, variant);

    // COnvifServerChannelData from offset 4.
    internal static unsafe void FillOnvifChannelData(OnvifChannelNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.COnvifServerChannelData), 4, variant);
    /// <summary>
    /// This takes an OnvifChannelValues, while FillOnvifChannelData takes an
    /// OnvifChannelNativeData. Both read COnvifServerChannelData from offset 4, so both blocks are
    /// taken to begin at that record's offset 4.
    /// </summary>
    internal static unsafe void SetOnvifChannelAsVariant(OnvifChannelValues* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.COnvifServerChannelData), 4, variant);

    // COnvifServerData from offset 24.
    internal static unsafe void FillOnvifData(OnvifNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.COnvifServerData), 24, variant);
    /// <summary>
    /// This takes an OnvifServerValues, while FillOnvifData takes an OnvifNativeData. Both are read
    /// as COnvifServerData from offset 24.
    /// </summary>
    internal static unsafe void SetOnvifServerAsVariant(OnvifServerValues* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.COnvifServerData), 24, variant);

    // CPermissionData from offset 4.
    internal static unsafe void FillPermissionData(PermissionNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CPermissionData), 4, variant);
    /// <summary>
    /// This is identical to FillPermissionData. Only the first dimension's element count is used,
    /// and a count of zero leaves the block untouched.
    /// </summary>
    internal static unsafe void PermissionDataToVariant(PermissionNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CPermissionData), 4, variant);

    // CPoliciesData from offset 4.
    internal static unsafe void FillPoliciesStruct(PoliciesNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CPoliciesData), 4, variant);
    /// <summary>
    /// This is identical to FillPoliciesStruct. A field that starts inside the span of the field
    /// before it gets no element of its own.
    /// </summary>
    internal static unsafe void PoliciesToVariant(PoliciesNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CPoliciesData), 4, variant);

    // CQuickAccessItemData from offset 4.
    internal static unsafe void FillQuickAccessItemStruct(QuickAccessItemStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CQuickAccessItemData), 4, variant);
    /// <summary>
    /// This is identical to FillQuickAccessItemStruct. CQuickAccessItemData fields before offset 4
    /// have no element; element 0 goes to the first field at offset 4 or past.
    /// </summary>
    internal static unsafe void SetQuickAccessItemVariant(QuickAccessItemStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CQuickAccessItemData), 4, variant);

    // CRecordingScheduleItemData from offset 4.
    internal static unsafe void FillRecordingScheduleItemTable(RecordingScheduleItemTable* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CRecordingScheduleItemData), 4, variant);

    // CResourceIconData from offset 4.
    internal static unsafe void FillResourceIconStruct(ResourceIconStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceIconData), 4, variant);
    /// <summary>
    /// This is identical to FillResourceIconStruct. A char field is read as a two-byte integer, so
    /// its element is a number, not text.
    /// </summary>
    internal static unsafe void SetResourceIconVariant(ResourceIconStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CResourceIconData), 4, variant);

    // CEventScheduleItemData from offset 4.
    internal static unsafe void FillScheduleItemVariantData(ScheduleItemVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CEventScheduleItemData), 4, variant);
    /// <summary>
    /// This is identical to FillScheduleItemVariantData: the block is filled from the variant and
    /// nothing is returned through it.
    /// </summary>
    internal static unsafe void GetScheduleItemAsVariant(ScheduleItemVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CEventScheduleItemData), 4, variant);

    // CEventScheduleData from offset 24.
    internal static unsafe void FillScheduleVariantData(ScheduleVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CEventScheduleData), 24, variant);
    /// <summary>
    /// This reads CEventScheduleData from offset 24, while the schedule item readers above read
    /// CEventScheduleItemData from offset 4.
    /// </summary>
    internal static unsafe void GetScheduleAsVariant(ScheduleVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CEventScheduleData), 24, variant);

    // CScheduledPermissionData from offset 4.
    internal static unsafe void FillScheduledPermissionData(ScheduledPermissionNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CScheduledPermissionData), 4, variant);
    /// <summary>
    /// This is identical to FillScheduledPermissionData. Enum fields are read by their underlying
    /// type, so an int-backed enum takes a four-byte integer.
    /// </summary>
    internal static unsafe void ScheduledPermissionDataToVariant(ScheduledPermissionNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CScheduledPermissionData), 4, variant);

    // CSoftwareCounterData from offset 24.
    internal static unsafe void FillSoftwareCounterStruct(SoftwareCounterNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSoftwareCounterData), 24, variant);
    /// <summary>
    /// This is identical to FillSoftwareCounterStruct. A VT_BOOL element into an integer field
    /// stores 1 for any non-zero value and 0 otherwise.
    /// </summary>
    internal static unsafe void SoftwareCounterToVariant(SoftwareCounterNativeStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSoftwareCounterData), 24, variant);

    // CServerStorageDirectoryData from offset 4.
    internal static unsafe void FillStorageDirectoryFields(StorageDirectoryFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerStorageDirectoryData), 4, variant);
    /// <summary>
    /// This is identical to FillStorageDirectoryFields. A BSTR's text is taken from its length
    /// prefix, so embedded zero characters stay in it, and a null BSTR gives empty text.
    /// </summary>
    internal static unsafe void SetStorageDirectoryAsVariant(StorageDirectoryFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerStorageDirectoryData), 4, variant);

    // CActionData from offset 24.
    internal static unsafe void GetActionAsVariant(ActionVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CActionData), 24, variant);

    // CEventConditionData from offset 24.
    internal static unsafe void GetConditionAsVariant(ConditionVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CEventConditionData), 24, variant);

    // CEventData from offset 24.
    internal static unsafe void GetEventAsVariant(EventVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CEventData), 24, variant);

    // CMailServerData from offset 24.
    internal static unsafe void GetMailServerAsVariant(MailServerVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CMailServerData), 24, variant);

    // CIndicatorConfigData from offset 24.
    internal static unsafe void PutSCIndicatorObjectToArray(NativeVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CIndicatorConfigData), 24, variant);

    // CSourceItemData from offset 4.
    internal static unsafe void PutSCObjectToArray(NativeChannelData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSourceItemData), 4, variant);

    // CServerStorageData from offset 4.
    internal static unsafe void PutSCServerStorageObjectToArray(NativeStorageData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CServerStorageData), 4, variant);

    // CUserProfileData from offset 4.
    internal static unsafe void PutSCUserProfileObjectToArray(EventValues* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CUserProfileData), 4, variant);

    // CBookmarkEscalationRuleData from offset 24.
    internal static unsafe void SetBookmarkEscalationRuleVariant(BookmarkEscalationRuleStruct* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CBookmarkEscalationRuleData), 24, variant);

    // CClientUnitData from offset 24.
    internal static unsafe void SetClientUnitAsVariant(ClientUnitFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CClientUnitData), 24, variant);

    // CTagData from offset 24.
    internal static unsafe void SetTagAsVariant(TagFields* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CTagData), 24, variant);

    // CModbusClientData from offset 24.
    internal static unsafe void SetModbusClientAsVariant(ModbusNativeData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(global::CModbusClientData), 24, variant);

    // CGsmModemData from offset 24.
    internal static unsafe void SetGsmModemAsVariant(GsmModemVariants* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CGsmModemData), 24, variant);

    // CDataSourceProfileData from offset 24.
    internal static unsafe void SetDataSourceProfileAsVariant(DataSourceProfileVariants* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CDataSourceProfileData), 24, variant);

    // CMqttClientData from offset 24.
    internal static unsafe void SetMqttClientAsVariant(MqttClientVariants* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CMqttClientData), 24, variant);

    // CReportConfigData from offset 24.
    internal static unsafe void SetReportConfigAsVariant(ReportVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CReportConfigData), 24, variant);

    // CSharedChannelData from offset 4.
    internal static unsafe void SetSharedChannelAsVariant(ChannelVariantData2* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CSharedChannelData), 4, variant);

    // CDataSourceData from offset 24.
    internal static unsafe void SetDataSourceAsVariant(DataSourceVariantData* block, CComVariantArray* variant)
        => ReadRecordVariant(block, typeof(CentralServer.CDataSourceData), 24, variant);

    // COpcClientConfigData from its Values (offset 24).
    internal static unsafe void ConfigToVariant(int* values, CComVariantArray* variant)
        => ReadRecordVariant(values, typeof(CentralServer.COpcClientConfigData), 24, variant);
}
