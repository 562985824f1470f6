using System;
using System.Runtime.InteropServices;
using NativeLists;

/// <summary>
/// Container internals the native code reaches through short names: growing array buffers,
/// moving and constructing their elements, the ordered trees (in-order steps, node recycling),
/// the node lists (CAtlList: head, tail, count, blocks, free list, block size) and the hash maps
/// (bins, count, bin count, load factors, rehash thresholds, lock count, block size, blocks, free
/// list).
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Makes room for nNewSize elements of an array (data, count, capacity, grow-by) without
    /// changing its count. The first buffer takes the larger of the grow step and the request; a
    /// grow step of 0 grows by half the capacity or by the shortfall, whichever is larger. The
    /// elements move bitwise to the new buffer. Only a failed allocation gives false, and then the
    /// array is left as it was.
    /// </summary>
    private static unsafe bool GrowRecordBuffer(void* list, uint nNewSize, uint elementSize)
    {
        return GrowArrayBuffer(list, nNewSize, elementSize);
    }

    /// <summary>Moves raw element bytes (memmove_s); a failed copy raises its HRESULT.</summary>
    private static unsafe void MoveRecordBytes(void* pDest, void* pSrc, uint nBytes)
    {
        CheckCopyResult(SafeMemoryCopy(pDest, nBytes, pSrc, nBytes));
    }

    /// <summary>
    /// Default-constructs nElements records in place: plain members start at zero and each text
    /// member at the given offsets starts as the shared empty string.
    /// </summary>
    private static unsafe void ConstructRecordRange(void* pElements, uint nElements, uint elementSize, params int[] stringOffsets)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            new Span<byte>(element, (int)elementSize).Clear();
            foreach (int offset in stringOffsets)
            {
                InitStringAt(element, offset);
            }
            element += elementSize;
        }
    }

    /// <summary>
    /// Sets the count of an array of plain elements: new slots start at zero, a shrink only lowers
    /// the count, and size zero frees the buffer.
    /// </summary>
    private static unsafe bool ResizePlainRecords(void* list, uint nNewSize, int nGrowBy, uint elementSize)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (*(void**)list != null)
            {
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0u;
            header[2] = 0u;
            return true;
        }
        if (nNewSize > header[2] && !GrowRecordBuffer(list, nNewSize, elementSize))
        {
            return false;
        }
        uint size = header[1];
        if (nNewSize > size)
        {
            ConstructRecordRange(*(byte**)list + size * elementSize, nNewSize - size, elementSize);
        }
        header[1] = nNewSize;
        return true;
    }

    internal static unsafe void MoveCounters(CentralServer.CCounterReportConfigData.CCounter* pDest, CentralServer.CCounterReportConfigData.CCounter* pSrc, uint nElements)
    {
        MoveRecordBytes(pDest, pSrc, nElements * 12u);
    }

    internal static unsafe void MoveBookmarkComments(ClientSessions.CBookmarkCommentData* pDest, ClientSessions.CBookmarkCommentData* pSrc, uint nElements)
    {
        MoveRecordBytes(pDest, pSrc, nElements * 32u);
    }

    internal static unsafe bool GrowReportItemArray(ItemList* list, uint nNewSize)
    {
        return GrowRecordBuffer(list, nNewSize, 24u);
    }

    internal static unsafe bool GrowIndicatorStateArray(ChannelBuffer* list, uint nNewSize)
    {
        return GrowRecordBuffer(list, nNewSize, 8u);
    }

    internal static unsafe bool GrowDigitalPtzPresetArray(PresetList* list, uint nNewSize)
    {
        return GrowRecordBuffer(list, nNewSize, 40u);
    }

    /// <summary>The 120-byte recording disk status records of SetRecordCount.</summary>
    internal static unsafe bool EnsureCapacity(RecordArray* list, uint nNewSize)
    {
        return GrowRecordBuffer(list, nNewSize, 120u);
    }

    internal static unsafe bool EnsureSecurityActionCapacity(AccessControlItemActionArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 44u);
    }

    internal static unsafe bool EnsureChannelItemDataCapacity(ChannelItemDataArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 96u);
    }

    internal static unsafe bool EnsureDataProviderCapacity(DataProviderArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 32u);
    }

    internal static unsafe bool EnsureServerResourceDataCapacity(ServerResourceDataArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 20u);
    }

    internal static unsafe bool EnsureQuickAccessItemCapacity(QuickAccessItemArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 16u);
    }

    internal static unsafe bool EnsureOsdWatermarkCapacity(OsdWatermarkArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 12u);
    }

    internal static unsafe bool EnsureControlPanelItemCapacity(ControlPanelItemArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 32u);
    }

    internal static unsafe bool EnsureVcaClassInfoCapacity(VcaClassInfoArray* b, uint nNewSize)
    {
        return GrowRecordBuffer(b, nNewSize, 8u);
    }

    /// <summary>Points (16 bytes, two coordinates) start at the origin.</summary>
    internal static unsafe void ConstructPoints(CentralServer.CPoint* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 16u);
    }

    /// <summary>Plain 32-byte records start at zero.</summary>
    internal static unsafe void ConstructRectangles(byte* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 32u);
    }

    /// <summary>New 4-byte buffer slots start at zero.</summary>
    internal static unsafe void ConstructBufferSlots(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 4u);
    }

    /// <summary>New string slots start as the shared empty string.</summary>
    internal static unsafe void ConstructStringElements(ElementHandle* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 4u, 0);
    }

    /// <summary>Report items (56 bytes) are built by InitializeVcaReportItem.</summary>
    internal static unsafe void ConstructVcaReportItems(VcaData.CReportItem* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            InitializeVcaReportItem((VcaData.CReportItem*)((byte*)pElements + i * 56u));
        }
    }

    /// <summary>
    /// Copies a string array (CAtlArray Copy): the target takes the source's count, and each of
    /// its strings is assigned from the string at the same index.
    /// </summary>
    internal static unsafe void CopyStringArray(ObjectArrayHolder* array, ObjectArrayHolder* source)
    {
        uint count = *(uint*)((byte*)source + 4);
        if (!ResizeStringArray(array, count, -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        for (uint i = 0u; i < count; i++)
        {
            AssignStringRef((StringRef*)(*(int*)array + (int)(i * 4u)), (StringRef*)(*(int*)source + (int)(i * 4u)));
        }
    }

    /// <summary>
    /// Puts a tree node whose key and value own nothing back on the free list (its left link
    /// carries the list); the count at +4 drops by one.
    /// </summary>
    private static unsafe void RecycleTreeNode(void* tree, void* pNode, int leftOffset)
    {
        if (pNode == null)
        {
            ThrowHResult(E_FAIL);
        }
        *(int*)((byte*)pNode + leftOffset) = *(int*)((byte*)tree + 8);
        *(int*)((byte*)tree + 8) = (int)pNode;
        *(int*)((byte*)tree + 4) -= 1;
    }

    internal static unsafe IntKeyMap.CNode* NextIntKeyNode(IntKeyMap* map, IntKeyMap.CNode* pNode)
    {
        return (IntKeyMap.CNode*)StepTreeNode(map, pNode, 12, true);
    }

    internal static unsafe void RecycleIntKeyNode(IntKeyMap* map, IntKeyMap.CNode* pNode)
    {
        RecycleTreeNode(map, pNode, 12);
    }

    internal static unsafe SeverityMap.CNode* NextSeverityNode(SeverityMap* map, SeverityMap.CNode* pNode)
    {
        return (SeverityMap.CNode*)StepTreeNode(map, pNode, 12, true);
    }

    internal static unsafe InstallationPackageTree.CNode* NextInstallationPackageNode(InstallationPackageTree* b, InstallationPackageTree.CNode* pNode)
    {
        return (InstallationPackageTree.CNode*)StepTreeNode(b, pNode, 28, true);
    }

    internal static unsafe GuidKeyMap.CNode* NextGuidMapNode(GuidKeyMap* b, GuidKeyMap.CNode* pNode)
    {
        return (GuidKeyMap.CNode*)StepTreeNode(b, pNode, 24, true);
    }

    internal static unsafe StringKeyTree.CNode* NextStringTreeNode(StringKeyTree* b, StringKeyTree.CNode* pNode)
    {
        return (StringKeyTree.CNode*)StepTreeNode(b, pNode, 12, true);
    }

    /// <summary>The node before pNode in key order, or null at the first one.</summary>
    internal static unsafe ViewPortMap.CNode* PreviousViewPortMapNode(ViewPortMap* self, ViewPortMap.CNode* pNode)
    {
        return (ViewPortMap.CNode*)StepTreeNode(self, pNode, 28, false);
    }

    internal static unsafe EntryMap.CNode* PreviousEntryMapNode(EntryMap* self, EntryMap.CNode* pNode)
    {
        return (EntryMap.CNode*)StepTreeNode(self, pNode, 12, false);
    }

    /// <summary>Entry nodes hold a 4-byte key and a 4-byte value; neither owns anything.</summary>
    internal static unsafe void RecycleEntryMapNode(EntryMap* self, EntryMap.CNode* pNode)
    {
        RecycleTreeNode(self, pNode, 12);
    }

    /// <summary>
    /// A new entry node (24 bytes: key, value, colour, left, right, parent) from the free list,
    /// which is refilled with a block of the map's block size when empty. The node starts red with
    /// all links at the sentinel, which is made on first use; the count grows by one.
    /// </summary>
    internal static unsafe EntryMap.CNode* NewEntryMapNode(EntryMap* self, uint key, EntryValue* value)
    {
        byte* fresh = NewTreeNodeWithLeftOffset(self, 24u, 12);
        *(uint*)fresh = key;
        *(int*)(fresh + 4) = *(int*)value;
        return (EntryMap.CNode*)fresh;
    }

    /// <summary>
    /// Frees every node of a list (next at 0, previous at 4, element at 8) after its element has
    /// been torn down, then the block chain, and leaves the list empty.
    /// </summary>
    private static unsafe void RemoveAllListNodes(void* list, delegate*<byte*, void> destroyElement)
    {
        byte* header = (byte*)list;
        byte* node = (byte*)*(int*)header;
        while (*(int*)(header + 8) > 0 && node != null)
        {
            byte* next = (byte*)*(int*)node;
            destroyElement(node + 8);
            *(int*)(header + 8) -= 1;
            node = next;
        }
        *(int*)(header + 8) = 0;
        *(int*)header = 0;
        *(int*)(header + 4) = 0;
        *(int*)(header + 16) = 0;
        CAtlPlex* block = (CAtlPlex*)*(int*)(header + 12);
        while (block != null)
        {
            CAtlPlex* nextBlock = (CAtlPlex*)*(int*)block;
            free(block);
            block = nextBlock;
        }
        *(int*)(header + 12) = 0;
    }

    private static unsafe void ReleaseStringElement(byte* element)
    {
        ReleaseStringAt(element, 0);
    }

    private static unsafe void ReleaseStringListElement(byte* element)
    {
        RemoveAllStringNodes((StringNodeList*)element);
    }

    private static unsafe void FreeHandleElement(byte* element)
    {
        FreeDomainStatusHandle((DomainStatusHandle*)element);
    }

    /// <summary>Empties a list of strings.</summary>
    internal static unsafe void RemoveAllStringNodes(StringNodeList* list)
    {
        RemoveAllListNodes(list, &ReleaseStringElement);
    }

    /// <summary>Empties a list whose elements are string lists (a string query is one).</summary>
    internal static unsafe void RemoveAllStringListNodes(StringQueryNodeList* list)
    {
        RemoveAllListNodes(list, &ReleaseStringListElement);
    }

    /// <summary>Empties a list of handler handles, freeing each handle.</summary>
    internal static unsafe void RemoveAllDomainHandles(DomainHandleList* b)
    {
        RemoveAllListNodes(b, &FreeHandleElement);
    }

    internal static unsafe void RemoveAllNodeHandles(NodeHandleList* b)
    {
        RemoveAllListNodes(b, &FreeHandleElement);
    }

    /// <summary>
    /// Appends a copy of the handle (a new handle to the same handler) at the tail of the list;
    /// an empty free list is refilled with a new block of nodes first.
    /// </summary>
    internal static unsafe __POSITION* AddTailDomainHandle(DomainHandleList* b, DomainStatusHandle* element)
    {
        byte* list = (byte*)b;
        if (*(int*)(list + 16) == 0)
        {
            NewDomainHandleNodeBlock(b);
        }
        byte* node = (byte*)*(int*)(list + 16);
        *(int*)(list + 16) = *(int*)node;
        CopyDomainStatusHandle((DomainStatusHandle*)(node + 8), element);
        *(int*)node = 0;
        *(int*)(node + 4) = *(int*)(list + 4);
        *(int*)(list + 8) += 1;
        if (*(int*)(list + 4) != 0)
        {
            *(int*)*(int*)(list + 4) = (int)node;
        }
        else
        {
            *(int*)list = (int)node;
        }
        *(int*)(list + 4) = (int)node;
        return (__POSITION*)node;
    }

    /// <summary>
    /// The bin count for nElements at the map's optimal load (at +12): the first prime at or above
    /// nElements / load, and at least 17.
    /// </summary>
    private static unsafe uint PickBinCount(void* table, uint nElements)
    {
        return PickHashSize(table, nElements);
    }

    /// <summary>The rehash thresholds of the installation package map, as UpdateHashSizes sets them.</summary>
    internal static unsafe void UpdateInstallationPackageHashSizes(InstallationPackageHashTable* b)
    {
        UpdateHashSizes((HashTable*)b);
    }

    internal static unsafe void UpdateStringMapHashSizes(HashTable2* b)
    {
        UpdateHashSizes((HashTable*)b);
    }

    /// <summary>
    /// Rehashes into nBins bins (0 picks the size for the current count). A map whose bins are not
    /// made yet only takes the new bin count. Each node's next link is at 12 and its hash at 16,
    /// and it moves to the bin hash % nBins.
    /// </summary>
    internal static unsafe void SetHashTable3Size(HashTable3* self, uint nBins)
    {
        byte* map = (byte*)self;
        if (nBins == 0u)
        {
            nBins = PickBinCount(self, *(uint*)(map + 4));
        }
        if (nBins == *(uint*)(map + 8))
        {
            return;
        }
        int* oldBins = (int*)*(int*)map;
        if (oldBins == null)
        {
            *(uint*)(map + 8) = nBins;
            ComputeHashBucketCount(self);
            return;
        }
        int* bins = (int*)calloc(nBins, 4u);
        if (bins == null)
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint oldCount = *(uint*)(map + 8);
        for (uint i = 0u; i < oldCount; i++)
        {
            byte* node = (byte*)oldBins[i];
            while (node != null)
            {
                byte* next = (byte*)*(int*)(node + 12);
                uint bin = *(uint*)(node + 16) % nBins;
                *(int*)(node + 12) = bins[bin];
                bins[bin] = (int)node;
                node = next;
            }
        }
        free(oldBins);
        *(int*)map = (int)bins;
        *(uint*)(map + 8) = nBins;
        ComputeHashBucketCount(self);
    }

    /// <summary>
    /// Registers a function to run when the application domain unloads or the process exits
    /// (_atexit_m). It runs once; 0 reports success.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> func)
    {
        IntPtr target = (IntPtr)func;
        int done = 0;
        EventHandler handler = null;
        handler = (sender, args) =>
        {
            if (System.Threading.Interlocked.Exchange(ref done, 1) == 0)
            {
                ((delegate*<void>)target)();
            }
        };
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
        return 0;
    }
}
