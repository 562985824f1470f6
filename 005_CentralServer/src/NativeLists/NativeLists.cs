// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace NativeLists
{
    public struct AccessControlArray { }
    public struct AccessControlItemActionArray { }
    public struct AccessControlItemArray { }
    public struct AccessControlItemStatusArray { }
    public struct AdapterListBlockBzd
    {
        public struct CNode { }
    }
    public struct AddressArray { }
    public struct AlignedBuffer { }
    public struct ArrayBlock { }
    public struct ArrayBlock2 { }
    public struct ArrayBlock3 { }
    public struct ArrayHeader2
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct AtlPointerArray { }
    public struct AuditPolicyBlock
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct AutoLock { }
    public struct BatNodeList
    {
        public struct CNode { }
    }
    public struct BookmarkCommentList { }
    public struct BufferArray { }
    public struct BufferStorage { }
    public struct ByteArray { }
    public struct ByteArray2 { }
    public struct ByteBuffer { }
    public struct ByteBuffer2 { }
    public struct CAtlException { }
    public struct CAtlPlex { }
    public struct CComCriticalSection { }
    public struct CComObjectRootBase { }
    public struct CComVariant { }
    public struct CComVariantArray
    {
        public struct ComRefSlotA { }
        public struct ComRefSlotB { }
        public struct SafeArrayHandle { }
        public struct VariantEntry { }
    }
    public struct CRegKey { }
    public struct CStringData { }
    public struct CameraList { }
    public struct ChannelArray { }
    public struct ChannelArrayBuffer { }
    public struct ChannelItemDataArray { }
    public struct ClientUnitArray { }
    public struct ComBstr { }
    public struct ComPortBlockAmh
    {
        public struct CNode { }
    }
    public struct ControlPanelArray { }
    public struct ControlPanelItemArray { }
    public struct ControlPanelPosition { }
    public struct CredentialArrayBuffer { }
    public struct CriticalSection
    {
        public struct Scope { }
    }
    public struct DataBlockAqq { }
    public struct DataBlockAqs { }
    public struct DataBlockAqu { }
    public struct DataBlockAqv { }
    public struct DataBlockAqw { }
    public struct DataBlockAqx { }
    public struct DataBlockAqy { }
    public struct DataBlockArs { }
    public struct DataBlockAsi { }
    public struct DataBlockBzv { }
    public struct DataBlockCal
    {
        public struct CNode { }
    }
    public struct DataBufferPtr { }
    public struct DataProviderArray { }
    public struct DataProviderResourceArray { }
    public struct DbValueArray { }
    public struct DetectedModelArrayBuffer { }
    public struct DeviceOutputArray { }
    public struct DigitalInputItems { }
    public struct DigitalOutputBuffer { }
    public struct DomainHandleList
    {
        public struct CNode { }
    }
    public struct DoubleKeyMapTree
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct ElementArrayBase { }
    public struct ElementBuffer { }
    public struct ElementHandle { }
    public struct EventEntryImageArray { }
    public struct ExternalServiceEventBuffer { }
    public struct ExternalServiceItems
    {
        public struct CNode { }
    }
    public struct FloatArray { }
    public struct GuidKeyMap
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct HashTable2 { }
    public struct IdentifierCollector { }
    public struct IdentifierListView { }
    public struct IdentifierMapAiq
    {
        public struct CNode { }
    }
    public struct IndexedList { }
    public struct IndicatorStatusArray { }
    public struct InstallationBlockBzo
    {
        public struct CNode { }
    }
    public struct InstallationPackageHashTable { }
    public struct IntKeyMap
    {
        public struct CNode { }
    }
    public struct IntTree
    {
        public struct CNode { }
    }
    public struct IpRangeArrayBuffer { }
    public struct LayoutList { }
    public struct LayoutViewPortArray { }
    public struct ListBuffer { }
    public struct ListPayload { }
    public struct NativeClientHandle { }
    public struct NativeCommandList { }
    public struct NativeDataHandle { }
    public struct NativeDeviceHandle { }
    public struct NativeDeviceManagerHandle { }
    public struct NativeManagerDataHandle { }
    public struct NodeHandleList
    {
        public struct CNode { }
    }
    public struct NodeList
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct NodeListA
    {
        public struct CNode { }
    }
    public struct NodeListD
    {
        public struct CNode { }
    }
    public struct ObjectArrayHolder { }
    public struct OsdWatermarkArray { }
    public struct PairList { }
    public struct PointerArrayBuffer { }
    public struct PointerHashMap
    {
        public struct CNode { }
    }
    public struct PointerSlot { }
    public struct PooledBlockXn { }
    public struct PositionNode { }
    public struct PositionNodeOld { }
    public struct ProviderDataPool
    {
        public struct CNode { }
    }
    public struct QuickAccessItemArray { }
    public struct RecordArray { }
    public struct RecordBuffer { }
    public struct RecordList { }
    public struct RefCountedList
    {
        public struct CNode { }
    }
    public struct ReferenceArrayBuffer { }
    public struct RelationArrayBuffer { }
    public struct ReportCounterArray { }
    public struct ReportRequestArray { }
    public struct RequestArrayBuffer { }
    public struct ResourceIconArray { }
    public struct RetainableQueue { }
    public struct SearchRequestArray { }
    public struct ServerDataPool
    {
        public struct CNode { }
    }
    public struct ServerResourceDataArray { }
    public struct SessionBlock { }
    public struct SeverityMap
    {
        public struct CNode { }
    }
    public struct StatusProblemArrayBuffer { }
    public struct StatusValueArray { }
    public struct StreamArrayBuffer { }
    public struct StringArrayBuffer { }
    public struct StringRef { }
    public struct StructArrayBuffer { }
    public struct SubscriptionsArray { }
    public struct TrackSourceBase { }
    public struct TwelveByteArrayBuffer { }
    public struct UpdateRequestArrayBuffer { }
    public struct ValueArray { }
    public struct VersionArrayBuffer { }
    public struct VideoWallItems { }
    public struct ViewPortBuffer { }
    public struct ahw { }
    public struct ai { }
    public struct aty
    {
        public struct CNode { }
    }
    public struct bjr { }
    public struct wd { }
}
