// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

public struct ATLSTRINGRESOURCEIMAGE { }
/// <summary>
/// Every struct in this file except _GUID is declared with no fields, so C# gives it a size of one
/// byte. The unsafe code can keep a pointer to the native record in it, but dereferencing that
/// pointer or copying the struct by value reaches none of the record's own bytes.
/// </summary>
public struct AccessControlEventReaderHandle { }
public struct ActionVariantData { }
public struct AdditionalFieldArray { }
public struct ArchiveBlock { }
public struct ArchiveLayoutArray { }
/// <summary>
/// With a one-byte element size, adding n to an ArrayHeader* or to a pointer to any other empty
/// record here moves n bytes, not n records. Stepping across a native array through these types has
/// to scale by the native element size, which no declaration here records.
/// </summary>
public struct ArrayHeader { }
public struct AtlArray { }
public struct AuditBlock { }
public struct AuditEntryArray { }
public struct AuthNotificationVariantData { }
public struct AvhBlockBrb { }
public struct BackupDispatchHost { }
public struct BackupHandle { }
public struct BackupResultBuffer { }
public struct BinaryDataNativeStruct { }
public struct BookmarkEntryArray { }
public struct BookmarkEscalationRuleStruct { }
public struct BookmarkReaderHandle { }
public partial struct BufferBase
{
    /// <summary>
    /// BufferBase.CNode and BufferBase.CPair are types of their own, distinct from every other
    /// CNode and CPair in these files, so a pointer to one converts to another only through an
    /// explicit cast. The enclosing partial struct gives them a scope and has no fields in this
    /// declaration.
    /// </summary>
    public struct CNode { }
    public struct CPair { }
}
public struct ByteSpan { }
public struct CAnalyticsStatusData { }
public struct CArchiveExportLayout { }
public struct CArchiveSampleProviderSink { }
public struct CArchiveTrackReaderGetMotionHeatmapRequestData { }
public struct CAtlStringMgr { }
public struct CCamioService { }
public struct CChannelBase2 { }
public struct CChannelDigitalInputsData { }
public struct CClientMessage { }
public struct CClientUpgradeResponse { }
public struct CComPortConfigData { }
public partial struct CComTypeInfoHolder
{
    /// <summary>
    /// The lower-case name stringdispid is kept as it stands, and outside its enclosing struct it
    /// is written CComTypeInfoHolder.stringdispid.
    /// </summary>
    public struct stringdispid { }
}
public partial struct CConnectionStatusHandlerWrapper
{
    public struct CNotifyAction { }
}
public struct CControlPanelActionRequest { }
public struct CCounter { }
public struct CDescription { }
public struct CDeviceDigitalOutputsData { }
public struct CDewarpConfigData { }
public partial struct CDisplayMonitorInfo
{
    /// <summary>
    /// Three CItem types exist: this one, CPosDataParser.CItem and the top-level CItem. Inside
    /// CDisplayMonitorInfo a bare CItem names this nested type, while code elsewhere gets the
    /// top-level one unless it qualifies the name.
    /// </summary>
    public struct CItem { }
}
public partial struct CDoorConfigData { }
public struct CDoorData { }
public struct CDynamicTimeZone { }
public struct CEventsExportData { }
public struct CExportSnapshotRequest { }
public struct CExtenalServiceReportSessionHandlerWrapper { }
public struct CExternalServiceSearchResponse { }
public partial struct CGenericRTMPConfigData { }
public struct CGetNotificationMethodsResponse { }
public struct CHandle { }
public struct CHeatmapProviderResponseHandler { }
public partial struct CIndicatorConfigData { }
public struct CIndicatorData { }
public struct CIndicatorStatesData { }
public struct CInputDevice { }
public struct CInputDeviceManager { }
public struct CIpAddress { }
/// <summary>
/// This top-level CItem is what an unqualified CItem means outside CDisplayMonitorInfo and
/// CPosDataParser, and a pointer to it cannot stand for either nested CItem without a cast.
/// </summary>
public struct CItem { }
public struct CMacAddress { }
public struct CMailData { }
public struct CManageArchiveHandlerWrapper { }
public struct CManageArchiveResponse { }
public partial struct CModbusClientData { }
public struct CMotionDetectorData { }
public struct CMutex { }
public struct CNativeConnectionEventHandler { }
public struct CNetworkAdapterInformation { }
public struct CNetworkAdapterInformationList { }
public struct CNilStringData { }
public struct CNtpServerData { }
public struct COpcClientActionParameters { }
public struct COpcServerItemNode { }
public struct COrionParameters { }
public struct CPermissionSet { }
public partial struct CPosDataParser
{
    public struct CDbValue { }
    /// <summary>
    /// Inside CPosDataParser a bare CItem resolves to this type and a bare CDbValue to its sibling,
    /// not to the top-level CItem.
    /// </summary>
    public struct CItem { }
}
public struct CPosOverlayConfigData { }
public struct CPosProviderSink { }
public struct CPreset { }
public struct CPresetArray { }
public struct CReadTimelineResponseData { }
public struct CRecordingProperties { }
public struct CSampleViewPort { }
public struct CSaveLayoutSequenceToVideoWallScreenRequest { }
public struct CScheduledEventParameter { }
public struct CSecurityActionParameter { }
public struct CSecurityOutput { }
public struct CSecurityPartition { }
public struct CSecurityZone { }
public struct CServerBookmarkPolicyData { }
public struct CServerTime { }
public struct CShareVideoResponse { }
public struct CStopAudioOutput { }
public struct CStorageConfigData { }
public struct CStorageDirectoryData { }
public struct CStringFilter { }
public struct CSubjectData { }
public struct CSyslogServerData { }
public struct CTimeGroupingData { }
public struct CTimelineProviderResponseHandler { }
public struct CTour { }
public struct CTourRoutePoint { }
public struct CUpdateBookmarkRequest { }
public struct CUserPermissions { }
public struct CUserRequestResponseData { }
public struct CVcaCounterFilter { }
public struct CVcaCountersData { }
public struct CVcaEventFilter { }
public struct CVcaObjectFilter { }
public struct CVcaProviderResponse { }
public struct CVcaProviderSink_Callback { }
public struct CVcaReportSessionHandlerWrapper { }
public struct CVideoWallScreenSubscriptionData { }
public struct CWatchdogData { }
public struct CapabilitiesChangedArgsRoot { }
public struct ChannelBuffer { }
public struct ChannelBufferHandle { }
public struct ChannelCapabilitiesRoot { }
public struct ChannelNotificationArgsRoot { }
public struct ChannelNotificationsHandlerRoot { }
public struct ChannelNotificationsRoot { }
public struct ChannelVariantData { }
public struct ChannelVariantData2 { }
public struct ClientUnitFields { }
public struct ClientUnitGroupFields { }
public struct ComHandle { }
public struct ConditionVariantData { }
public struct ConfigHandle { }
public struct ConfigHandleAlt { }
public struct ConfigVariantData2 { }
public struct ConnectionHolder { }
public struct ConnectionImpl { }
public struct ConnectionStatusHandlerRoot { }
public partial struct ConnectionStatusNodeList
{
    /// <summary>
    /// ConnectionStatusNodeList, CounterNodeList, EntryMap, EventNodeList and the other containers
    /// that nest a CNode each get their own node type, so node pointers typed for one container do
    /// not convert implicitly to another's.
    /// </summary>
    public struct CNode { }
}
public struct ConnectionVariantData { }
public struct ControlPanelItemHolder { }
public struct ControlPanelItemStruct { }
public struct ControlPanelStruct { }
public struct CounterList { }
public partial struct CounterNodeList
{
    public struct CNode { }
}
public struct CounterOptionHolder { }
public partial struct CriteriaSet
{
    public struct CPair { }
}
public struct ObjectRequestBlock { }
public struct DataBlockAlb { }
public struct DataBlockAqz { }
public struct DataBlockArf { }
public struct DataBlockAtl { }
public struct DataBlockAtm { }
public struct UserEffectivePrivilegeBlock { }
public struct NameIdentifierPairs { }
public struct NetworkAdapterInfoList { }
/// <summary>
/// Unlike NativeLists.AuditPolicyBlock, which lays out the 24-byte int map with its root, count and
/// nil fields, IntPairTreeMap declares none. Managed code holding an IntPairTreeMap* can pass the
/// address on but reads no node through it.
/// </summary>
public struct IntPairTreeMap { }
public struct VcaClassInfoList { }
public struct StringKeyMap { }
public struct DataBlockBti { }
public struct DataBlockBzz { }
public struct ResourceDatas { }
public struct ChannelDatas { }
public struct ServerDatas { }
public struct LayoutTemplateDatas { }
public struct LayoutDatas { }
public struct VideoWallDatas { }
public struct ExternalServiceDatas { }
public struct ExternalServiceGroupDatas { }
public struct DataBlockWu { }
public struct AccessControlItemDatas { }
public struct AccessControlDatas { }
public struct DataBlockXb { }
public struct ClientUnitDatas { }
public struct ControlPanelDatas { }
public struct CamioEvents { }
public struct DataBlockYt { }
public struct DataBlockYu { }
public struct DataSourceProfileVariants { }
public struct DataSourceVariantData { }
public struct DeviceButtonBuffer { }
public struct DeviceNativeData { }
public struct DigitalInputBuffer { }
public struct DigitalOutputItems { }
public struct DirectoryKeyVariantData { }
public struct DispatchHost { }
public struct DisposableBuffer { }
public struct DomainStatusHandle { }
/// <summary>
/// The numbers in ElementBuffer20, ElementBuffer280 and ElementBuffer8 set no size: each of the
/// three is one byte to C#, the same as the unnumbered records.
/// </summary>
public struct ElementBuffer20 { }
public struct ElementBuffer280 { }
public struct ElementBuffer8 { }
public partial struct EntryMap
{
    public struct CNode { }
}
public struct EntryMapHolder { }
public struct EntryValue { }
public struct EventActionRuleHolder { }
public struct EventActionRuleNativeStruct { }
public struct EventEntriesPdfHandle { }
public struct EventEntryArray { }
public struct EventEntryHeader { }
public struct EventHandlerHandle { }
public struct EventNativeStruct { }
public partial struct EventNodeList
{
    public struct CNode { }
}
public struct EventScheduleItemHolder { }
public struct EventValues { }
public struct EventVariantData { }
public struct ExportItemArray { }
public struct ExternalDatabaseFields { }
public struct ExternalDatabaseHolder { }
public struct ExternalServiceBuffer { }
public struct ExternalServiceItemsBase { }
public struct ExternalServiceReportHandlerRoot { }
public struct ExternalServiceVariantData { }
public struct FilterArray { }
/// <summary>
/// GCHandleRef and GcHandleRef differ only in letter case, and since C# names are case-sensitive
/// they are two distinct types; the same holds for the GcHandle and GcRootHandle families that
/// follow.
/// </summary>
public struct GCHandleRef { }
public struct GcHandleA { }
public struct GcHandleB { }
public struct GcHandleC { }
public struct GcHandleRef { }
public struct GcRootHandle { }
public struct GcRootHandleB { }
public struct GcRootHandleC { }
public struct GrowableBuffer { }
public struct GrowableResourceDataArray { }
public struct GsmModemVariants { }
/// <summary>
/// HINSTANCE__, HRGN__, HRSRC__ and HWND__ match the Windows headers' strict handle style, in which
/// a handle type is a pointer to a named struct. A HWND__* is therefore four bytes on x86, like the
/// native HWND.
/// </summary>
public struct HINSTANCE__ { }
public struct HRGN__ { }
public struct HRSRC__ { }
public struct HWND__ { }
public struct HashTable { }
public partial struct HashTable3
{
    public struct CNode { }
}
public partial struct HashedPointerMap
{
    public struct CNode { }
    public struct CPair { }
}
public struct HeatmapRequestList { }
public struct HeatmapResponseHandlerRoot { }
public struct HttpsVariantData { }
/// <summary>
/// The I-prefixed records from here on are plain structs, not C# interfaces, and they declare no
/// methods, so a pointer to one is only an address that the managed side can store and pass on.
/// </summary>
public struct IAccessControlEventReader { }
public struct IArchiveSampleProvider { }
public struct IArchiveStreamReader { }
public struct IAtlStringMgr { }
public struct IAudioModule { }
public struct IAudioSession { }
public struct IBookmarkReader { }
public struct IChannelShapshot { }
public struct IDataProviderRequestSession { }
public struct IDomain { }
public struct IDomains { }
public struct IEventEntryImagesData { }
public struct IEventEntryImagesProvider { }
public partial struct IExportManagerSite
{
    /// <summary>
    /// CItemsUpdatedEventArgs is nested in IExportManagerSite, so outside that struct it is written
    /// IExportManagerSite.CItemsUpdatedEventArgs.
    /// </summary>
    public struct CItemsUpdatedEventArgs { }
}
public struct IHeatmapProvider { }
public struct IImageRenderDataSource { }
public struct IObjectData { }
public struct IResourceManager { }
public struct IServerStatistic { }
public struct IShapshotRender { }
public struct IViewPortRender { }
public struct IdentifierTitlePairArray { }
public struct ImagesProviderSlot { }
public struct InputButtonBuffer { }
public struct InputHandle { }
public struct IntervalReaderHandle { }
public struct ItemBuffer { }
public struct ItemBufferHandle { }
public struct ItemList { }
public struct ItemStringHolder { }
public struct LayoutVariantData { }
public struct LprVariantData { }
public struct MailServerVariantData { }
public struct ManageArchiveHandlerRoot { }
public struct ManagedHandleRoot { }
public struct ManagedStatusHandlerList { }
public struct MapStatusHandle { }
public struct ModbusNativeData { }
public struct MonitorInfoArray { }
public struct MotionIntervalReaderHandle { }
public struct MqttClientVariants { }
public struct NativeChannelData { }
public struct NativeManager { }
public struct NativeSecurityVariantArray { }
public struct NativeSecurityVariantArrayDoor { }
public struct NativeStorageData { }
public struct NativeVariantData { }
public struct NetworkBuffer { }
public struct NetworkVariantData { }
public partial struct NodeList2
{
    public struct CNode { }
}
public partial struct NodeTree
{
    public struct CNode { }
    /// <summary>
    /// NodeTree nests both a CNode and a CPair, as ViewPortMap, HashedPointerMap and BufferBase do.
    /// Even so, a CPair pointer and a CNode pointer of the same container are unrelated types to
    /// C#.
    /// </summary>
    public struct CPair { }
}
public struct OAuth2VariantData { }
public partial struct ObjectNodeList
{
    public struct CNode { }
}
public struct ObjectSlot { }
public struct OnvifChannelNativeData { }
public struct OnvifChannelValues { }
public struct OnvifNativeData { }
public struct OnvifServerChannelHolder { }
public struct OnvifServerValues { }
public struct PerformanceCounterBlock { }
public struct PermissionHolder { }
public struct PermissionNativeData { }
public struct PlayerBlockAvh { }
public struct PoliciesHolder { }
public struct PoliciesNativeStruct { }
public partial struct PolicyBlock
{
    public struct CNode { }
}
public struct PolicyBlockList { }
public struct ObjectListBlock { }
public struct UpdateRequestBlock { }
public struct AccessControlActionBlock { }
public struct AccessControlParameterBlock { }
/// <summary>
/// The pooled and block records here, like the rest, hold nothing in managed memory, and their
/// one-byte size tells nothing about the native block behind a pointer.
/// </summary>
public struct PooledBlockBrj { }
public struct ArchiveStatisticChannelBlock { }
public struct DetectedModelBlock { }
public struct ComVariantArrayBlock { }
public struct CamioBoxBlock { }
public struct StorageDiskBlock { }
public struct ExternalUserGroupBlock { }
public struct ExternalUserBlock { }
public struct AccessControlEventDescriptionBlock { }
public struct ExternalServiceReportItemBlock { }
public struct PooledBlockWf { }
public struct RelationBlock { }
public struct SecurityActionBlock { }
public struct ObjectSlotBlock { }
public struct SecurityStatusBlock { }
public struct ChannelItemDataBlock { }
public struct DataProviderBlock { }
public struct DataProviderServerResourceBlock { }
public struct QuickAccessItemBlock { }
public struct ResourceIconBlock { }
public struct OsdWatermarkBlock { }
public struct ControlPanelItemBlock { }
public struct ReportStatusBlock { }
public struct OpcClientStatusBlock { }
public struct PooledBlockYo { }
public struct IndicatorStatusBlock { }
public struct PooledBlockYq { }
public struct PooledBlockYr { }
public struct PooledBlockYs { }
public struct PooledBlockYv { }
public struct AccessControlDescriptionBlock { }
public struct PosProviderHandle { }
public struct PosProviderSinkHandle { }
public struct PresetList { }
public struct PresetList2 { }
public struct ProfileVariantData { }
public struct PtzTourArray { }
public struct QuickAccessHandle { }
public struct QuickAccessItemHolder { }
public struct QuickAccessItemStruct { }
public struct RecordingEntryArray { }
public struct RecordingEntryBlock { }
public struct RecordingEntryList { }
public struct RecordingScheduleItemHolder { }
public struct RecordingScheduleItemTable { }
public struct ReferenceHandle { }
public struct RelationHolder { }
public struct ReportItemArray { }
public struct ReportVariantData { }
public struct ResourceDataList { }
public struct ResourceFolderRelationNative { }
public struct ResourceHandle { }
public struct ResourceIconHandle { }
public struct ResourceIconHolder { }
public struct ResourceIconStruct { }
public struct ResponseEventHandle { }
public struct RestoreHandle { }
public struct SampleSinkHandle { }
public struct ScheduleItemVariantData { }
public struct ScheduleVariantData { }
public struct ScheduledPermissionHolder { }
public struct ScheduledPermissionNativeData { }
public struct SequenceExplorerSiteHandle { }
public struct ServerDirectoryKeyHolder { }
public struct ServerStorageDirectoryHolder { }
public struct ServerStorageHolder { }
public struct ServerVariantData { }
public struct ServiceHandle { }
public struct ShareVideoHolder { }
public struct SharedChannelHolder { }
public struct SoftwareCounterNativeStruct { }
public struct SourceItemHolder { }
/// <summary>
/// This non-generic Span does not collide with System.Span&lt;T&gt;, which takes a type argument. A
/// bare Span without type arguments names this empty struct wherever no other non-generic Span is
/// in scope.
/// </summary>
public struct Span { }
public struct ArchiveStorageArray { }
public struct StorageDirectoryFields { }
public struct StringArrayMap { }
public struct StringBufferMap { }
public struct StringQueryListRef { }
public struct SubjectFrVariantData { }
public struct SystemPolicyHolder { }
public struct TagFields { }
public struct TagHandle { }
public struct TimeSeriesVariantData { }
public struct TimelineResponseHandlerHandle { }
public struct TourRoutePointArray { }
public struct TrackReference { }
public struct UniquePointer { }
public struct UserFolderRelationNative { }
public struct UserPolicyHolder { }
public struct UserProfileHolder { }
public struct UserVariantData { }
public struct VariableNativeStruct { }
public struct VariantList { }
public struct VariantListHandle { }
public struct VariantListHandleC { }
public struct VariantListHandleF { }
public struct VcaCounterNativeStruct { }
public struct VcaProviderHandle { }
public struct VcaProviderSinkHandle { }
public struct VcaReportHandlerRoot { }
public struct VideoWallVariantData { }
public partial struct ViewPortMap
{
    public struct CNode { }
    public struct CPair { }
}
public struct ViewPortMapHolder { }
/// <summary>
/// Size = 16 makes sizeof(_GUID) sixteen though no field is declared, the size of a native GUID. As
/// a result a _GUID* steps sixteen bytes and a _GUID copied by value carries all sixteen bytes,
/// while its parts are reached only through a byte or int pointer cast.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
public struct _GUID { }
/// <summary>
/// _RTL_CRITICAL_SECTION is the Windows critical-section record. Declared here without its size, it
/// is meaningful only as a pointer to native storage, and a managed local of this type would be one
/// byte.
/// </summary>
public struct _RTL_CRITICAL_SECTION { }
/// <summary>
/// NativeLists.NodeList.Begin and Next return node addresses cast to __POSITION*, so a position is
/// a NodeList.CNode address with its type hidden. A caller casts it back to NodeList.CNode* to read
/// the key and text or to pass it to Next, which returns null after the last node.
/// </summary>
public struct __POSITION { }
public struct MapConfigurationArgsRoot { }
public struct AlertBookmarksArgsRoot { }
public struct DomainResourceArgsRoot { }
public struct ExternalServiceSearchResultRoot { }
public struct ExternalServiceEventRoot { }
public struct ShowMessageCommandRoot { }
public struct VideoWallCommandRoot { }
public struct InvestigationPlayerHandlerRoot { }
public struct PlayerTargetRoot { }
public struct InstantPlaybackStatusHandlerRoot { }
/// <summary>
/// tagVARIANT is the struct name behind the Windows VARIANT; empty here, it can carry a VARIANT's
/// address but none of its type tag or value.
/// </summary>
public struct tagVARIANT { }
public struct IntTreeMap { }
/// <summary>
/// RecordingStreamStatusArray, StreamNotificationArray and StreamRecordingProfileList carry no
/// length or element fields, so their element counts are not visible through these declarations.
/// </summary>
public struct RecordingStreamStatusArray { }
public struct StreamNotificationArray { }
public struct StreamRecordingProfileList { }
public struct uv { }
/// <summary>
/// GeoPositionArgsRoot, like the other Root records before it, is a one-byte placeholder for
/// holding the native record by pointer.
/// </summary>
public struct GeoPositionArgsRoot { }
