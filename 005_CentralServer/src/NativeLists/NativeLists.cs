// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace NativeLists
{
    /// <summary>
    /// These records live in the NativeLists namespace, apart from the global ones. Like them, each
    /// is empty and one byte to C#, so it serves only as the target type of a pointer to native
    /// memory.
    /// </summary>
    public struct AccessControlArray { }
    public struct AccessControlItemActionArray { }
    public struct AccessControlItemArray { }
    public struct AccessControlItemStatusArray { }
    public partial struct NetworkAdapterNodeList
    {
        public struct CNode { }
    }
    public struct AddressArray { }
    public struct AlignedBuffer { }
    public struct ArrayBlock { }
    public struct ArrayBlock2 { }
    public struct ArrayBlock3 { }
    public partial struct ArrayHeader2
    {
        /// <summary>
        /// ArrayHeader2 nests its own CNode and CPair, unrelated to the global ArrayHeader, which
        /// nests nothing, and to AuditPolicyBlock.CNode with its laid-out key, value, colour and
        /// links.
        /// </summary>
        public struct CNode { }
        public struct CPair { }
    }
    public struct AtlPointerArray { }
    public struct AutoLock { }
    public partial struct StringQueryNodeList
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
    /// <summary>
    /// AuditPolicyBlock.m_pBlocks at offset 12 is typed CAtlPlex*. Since CAtlPlex declares no
    /// fields, the managed side keeps only that pointer and cannot read the blocks through it.
    /// </summary>
    public struct CAtlPlex { }
    public struct CComCriticalSection { }
    public struct CComObjectRootBase { }
    public struct CComVariant { }
    public partial struct CComVariantArray
    {
        public struct ComRefSlotA { }
        public struct ComRefSlotB { }
        public struct SafeArrayHandle { }
        /// <summary>
        /// CComVariantArray scopes four nested records, including VariantEntry and SafeArrayHandle;
        /// none declares fields, so each is reachable only by pointer.
        /// </summary>
        public struct VariantEntry { }
    }
    public struct CRegKey { }
    public struct CStringData { }
    public struct CameraList { }
    public struct ChannelArray { }
    public struct ChannelArrayBuffer { }
    public struct ChannelItemDataArray { }
    public struct ClientUnitArray { }
    public partial struct StringNodeList
    {
        public struct CNode { }
    }
    public struct ControlPanelArray { }
    public struct ControlPanelItemArray { }
    public struct ControlPanelPosition { }
    public struct CredentialArrayBuffer { }
    public partial struct CriticalSection
    {
        /// <summary>
        /// Scope is nested in CriticalSection and is distinct from the global _RTL_CRITICAL_SECTION
        /// and from CComCriticalSection, with no conversion linking them.
        /// </summary>
        public struct Scope { }
    }
    public struct ResourceArray { }
    public struct ServerArray { }
    public struct LayoutTemplateArray { }
    public struct LayoutArray { }
    public struct VideoWallArray { }
    public struct ExternalServiceArray { }
    public struct ExternalServiceGroupArray { }
    public struct CamioEventArray { }
    public struct NameIdentifierPairArray { }
    public struct VcaClassInfoArray { }
    public partial struct StringKeyTree
    {
        /// <summary>
        /// StringKeyTree.CNode, StringNodeList.CNode and StringQueryNodeList.CNode are three
        /// unrelated node types, so a pointer from one of these lists must be cast to be used as
        /// another's.
        /// </summary>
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
    public partial struct DomainHandleList
    {
        public struct CNode { }
    }
    public partial struct DoubleKeyMapTree
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct ElementArrayBase { }
    public struct ElementBuffer { }
    public struct ElementHandle { }
    public struct EventEntryImageArray { }
    public struct ExternalServiceEventBuffer { }
    public partial struct ExternalServiceItems
    {
        public struct CNode { }
    }
    public struct FloatArray { }
    public partial struct GuidKeyMap
    {
        public struct CNode { }
        public struct CPair { }
    }
    public struct HashTable2 { }
    public struct IdentifierCollector { }
    public struct IdentifierListView { }
    public partial struct IdentifierHashMap
    {
        public struct CNode { }
    }
    public struct IndexedList { }
    public struct IndicatorStatusArray { }
    public partial struct InstallationPackageTree
    {
        public struct CNode { }
    }
    public struct InstallationPackageHashTable { }
    public partial struct IntKeyMap
    {
        public struct CNode { }
    }
    public partial struct IntTree
    {
        /// <summary>
        /// IntKeyMap.CNode and IntTree.CNode are empty, unlike AuditPolicyBlock.CNode, whose key
        /// sits at 0 and links at 12, 16 and 20. A node of these maps cannot be read by field
        /// through these types.
        /// </summary>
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
    public partial struct NodeHandleList
    {
        public struct CNode { }
    }
    public partial struct NodeList
    {
        /// <summary>
        /// This CPair joins the other NodeList declaration, which holds m_pRoot at 0, m_pNil at 20,
        /// the nested CNode, and Begin and Next. A nested type takes no room, so NodeList stays 24
        /// bytes, and neither Begin nor Next uses CPair.
        /// </summary>
        public struct CPair { }
    }
    public partial struct ChannelNotificationsRootList
    {
        public struct CNode { }
    }
    public partial struct ChannelCapabilitiesRootList
    {
        public struct CNode { }
    }
    public struct ObjectArrayHolder { }
    public struct OsdWatermarkArray { }
    public struct PairList { }
    public struct PointerArrayBuffer { }
    public partial struct PointerHashMap
    {
        public struct CNode { }
    }
    public struct PointerSlot { }
    public struct CamioCameraBlock { }
    /// <summary>
    /// PositionNode and PositionNodeOld are separate empty types, and neither is the __POSITION
    /// that NodeList.Begin and Next return.
    /// </summary>
    public struct PositionNode { }
    public struct PositionNodeOld { }
    public partial struct ProviderDataPool
    {
        public struct CNode { }
    }
    public struct QuickAccessItemArray { }
    public struct RecordArray { }
    public struct RecordBuffer { }
    public struct RecordList { }
    public partial struct RefCountedList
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
    public partial struct ServerDataPool
    {
        public struct CNode { }
    }
    public struct ServerResourceDataArray { }
    public struct SessionBlock { }
    public partial struct SeverityMap
    {
        public struct CNode { }
    }
    public struct StatusProblemArrayBuffer { }
    public struct StatusValueArray { }
    public struct StreamArrayBuffer { }
    public struct StringArrayBuffer { }
    public struct StructArrayBuffer { }
    public struct SubscriptionsArray { }
    public struct TrackSourceBase { }
    /// <summary>
    /// The twelve in TwelveByteArrayBuffer sets no size: like every other record here it is one
    /// byte to C#.
    /// </summary>
    public struct TwelveByteArrayBuffer { }
    public struct UpdateRequestArrayBuffer { }
    public struct ValueArray { }
    public struct VersionArrayBuffer { }
    public struct VideoWallItems { }
    public struct ViewPortBuffer { }
    public struct UIntArrayBuffer { }
    public struct PathStringRef { }
    public partial struct aty
    {
        public struct CNode { }
    }
    public struct ArchiveTrackArray { }
    /// <summary>
    /// BookmarkCommentArray and the BookmarkCommentList above are distinct types, as are
    /// ArchiveTrackArray and the global ArchiveBlock, so pointers to them do not convert into one
    /// another implicitly.
    /// </summary>
    public struct BookmarkCommentArray { }
}
