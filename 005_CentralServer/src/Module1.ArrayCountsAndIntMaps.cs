/*
 * Manages native-layout growable arrays and node trees by reinterpreting caller-owned headers
 * through the two private layout structs below. The array routines share one resize pattern: a
 * growBy of -1 leaves the stored growth setting unchanged; a count of zero destroys every element
 * and frees the buffer; a count within capacity constructs or destroys only the tail; a larger
 * count reserves storage first and then constructs the new tail. The tree routines walk nodes
 * through raw link offsets and compare them with the sentinel held in the tree's nil field, never
 * with null. Failures either return false or raise a standard HRESULT through ThrowHResult.
 */
using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

internal partial class Module1
{
    /// <summary>
    /// Standard Windows HRESULT codes: invalid argument for bad index ranges, out of memory for
    /// failed growth, and generic failure.
    /// </summary>
    private const int E_INVALIDARG = unchecked((int)0x80070057);
    private const int E_OUTOFMEMORY = unchecked((int)0x8007000E);
    private const int E_FAIL = unchecked((int)0x80004005);

    /// <summary>
    /// Byte stride of one element in each native array; ElementAt and the destruct loops step by
    /// these values, so each must equal the native element size exactly.
    /// </summary>
    private const uint FloatElementSize = 4u;
    private const uint DigitalOutputSize = 52u;
    private const uint PairElementSize = 8u;
    private const uint ChannelHealthStatusSize = 280u;
    private const uint RecordingStatusSize = 40u;
    private const uint StreamNotificationSize = 24u;
    private const uint LayoutViewPortSize = 72u;
    private const uint PresetSize = 24u;
    private const uint TourRoutePointSize = 24u;
    private const uint TourSize = 28u;
    private const uint SequenceLayoutSize = 28u;
    private const uint VideoWallScreenSize = 56u;
    private const uint BackupFileSize = 48u;
    private const uint IdentifierTitlePairSize = 8u;

    /// <summary>
    /// Bytes of string header placed in front of the character data that a string field points at.
    /// </summary>
    private const int StringDataHeaderSize = 16;

    /// <summary>
    /// Memory layout shared by the native growable arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private unsafe struct NativeArrayLayout
    {
        public void* data;
        /// <summary>
        /// Count of live, constructed elements. Elements at indexes from size up to capacity are
        /// allocated but not constructed.
        /// </summary>
        public uint size;
        /// <summary>
        /// Number of element slots the data buffer holds; always at least size.
        /// </summary>
        public uint capacity;
        /// <summary>
        /// Fixed growth step for reallocation; zero selects proportional growth in the capacity
        /// routines.
        /// </summary>
        public int growBy;
    }

    /// <summary>
    /// Memory layout shared by the native ordered trees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private unsafe struct NativeTreeLayout
    {
        /// <summary>
        /// Top node, or the nil sentinel when the tree is empty, which is how FreeAllBlocks leaves
        /// it.
        /// </summary>
        public void* root;
        public uint count;
        public void* freeList;
        /// <summary>
        /// Head of a singly linked chain of allocation blocks; FreeAllBlocks reads each block's
        /// first pointer-sized word as the next block.
        /// </summary>
        public void* blocks;
        public uint blockSize;
        /// <summary>
        /// Sentinel node that stands for an absent child; every walk in this file stops on this
        /// value.
        /// </summary>
        public void* nil;
    }

    /// <summary>
    /// Returns the address of element index by byte arithmetic, for example index 3 with a 52-byte
    /// stride gives data plus 156. No bounds check is made.
    /// </summary>
    private static unsafe byte* ElementAt(void* data, uint index, uint elementSize)
    {
        return (byte*)data + index * elementSize;
    }

    /// <summary>
    /// Reads the pointer stored at a byte offset inside a node; the offset values used for child
    /// links differ by node type.
    /// </summary>
    private static unsafe void* LinkAt(void* node, int offset)
    {
        return *(void**)((byte*)node + offset);
    }

    /// <summary>
    /// The field holds a pointer to character data, so stepping back StringDataHeaderSize bytes
    /// recovers the header that ReleaseStringData expects.
    /// </summary>
    private static unsafe void ReleaseStringField(byte* field)
    {
        ReleaseStringData((CStringData*)((byte*)*(void**)field - StringDataHeaderSize));
    }

    /// <summary>
    /// Deletes nCount floats starting at iElement by moving the tail down over the gap and lowering
    /// size; capacity and the buffer are unchanged. An invalid range raises E_INVALIDARG.
    /// </summary>
    internal static unsafe void RemoveAt(FloatArray* b, uint iElement, uint nCount)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        uint end = iElement + nCount;
        // The two comparisons with the inputs catch unsigned wraparound; for example iElement
        // 0xFFFFFFF0 with nCount 0x20 wraps end to 0x10, which is below iElement and is rejected.
        if (end >= iElement && end >= nCount && end <= header->size)
        {
            uint moveCount = header->size - end;
            if (moveCount > 0u)
            {
                // Only elements after the removed range are moved; removing a range that ends at
                // size skips the copy and just shrinks size.
                CopyFloatArray((float*)ElementAt(header->data, iElement, FloatElementSize), (float*)ElementAt(header->data, end, FloatElementSize), moveCount);
            }
            header->size -= nCount;
            return;
        }
        ThrowHResult(E_INVALIDARG);
    }

    /// <summary>
    /// Makes room for at least nNewSize elements without changing size, returning false when
    /// allocation fails; when the request already fits, nothing happens and it returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnsureIntCapacity(FloatArray* b, uint nNewSize)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        uint capacity = header->capacity;
        if (nNewSize > capacity)
        {
            // First allocation uses the larger of growBy and the request, so with growBy 16 a
            // request for 3 allocates 16 slots.
            if (header->data == null)
            {
                uint growBy = (uint)header->growBy;
                uint allocationSize = growBy <= nNewSize ? nNewSize : growBy;
                void* buffer = calloc(allocationSize, FloatElementSize);
                // data is stored before the null check, so a failed first allocation leaves data
                // null and capacity unchanged.
                header->data = buffer;
                if (buffer == null)
                {
                    return false;
                }
                header->capacity = allocationSize;
            }
            else
            {
                uint growBy = (uint)header->growBy;
                // With growBy zero, growth is half the current capacity or the shortfall,
                // whichever is larger. Capacity 10 asked for 11 grows by 5 to 15; asked for 30 it
                // grows by the shortfall of 20 to exactly 30.
                if (growBy == 0u)
                {
                    growBy = capacity >> 1;
                    uint shortfall = nNewSize - capacity;
                    if (shortfall > growBy)
                    {
                        growBy = shortfall;
                    }
                }
                uint grown = growBy + capacity;
                uint newCapacity = nNewSize >= grown ? nNewSize : grown;
                float* buffer = (float*)calloc(newCapacity, FloatElementSize);
                if (buffer == null)
                {
                    return false;
                }
                // Only the live elements are copied; the remaining slots in the new buffer stay
                // zeroed from calloc. The old buffer is freed only after a successful copy, so a
                // failed allocation leaves the array intact.
                CopyFloatArray(buffer, (float*)header->data, header->size);
                free(header->data);
                header->data = buffer;
                header->capacity = newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Resizes the digital output array, constructing or destroying 52-byte elements so that
    /// exactly nNewSize of them are live. Returns false only when ReserveElements52 fails, in which
    /// case size and the elements are untouched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetDigitalOutputCount(DigitalOutputItems* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        // Passing -1 keeps the stored growth step; any other value, including zero, replaces it
        // before any allocation below uses it.
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        // Shrinking to zero destroys the live elements and releases the buffer completely, so
        // capacity also returns to zero.
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                DestructDigitalOutputs((CDeviceDigitalOutputData*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                // Growing within capacity constructs only the new slots from the old size to
                // nNewSize; shrinking destroys only the slots being dropped.
                ConstructDigitalOutputs((CDeviceDigitalOutputData*)ElementAt(header->data, size, DigitalOutputSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                DestructDigitalOutputs((CDeviceDigitalOutputData*)ElementAt(header->data, nNewSize, DigitalOutputSize), size - nNewSize);
            }
            header->size = nNewSize;
        }
        else
        {
            // Storage is reserved before any construction, so a failed reservation leaves the
            // array exactly as it was.
            if (!ReserveElements52(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructDigitalOutputs((CDeviceDigitalOutputData*)ElementAt(header->data, size, DigitalOutputSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Runs DestructDigitalOutput on nElements consecutive 52-byte elements without freeing their
    /// storage; zero elements does nothing.
    /// </summary>
    internal static unsafe void DestructDigitalOutputs(CDeviceDigitalOutputData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            DestructDigitalOutput((CDeviceDigitalOutputData*)element);
            element += DigitalOutputSize;
        }
    }

    /// <summary>
    /// Frees a subtree in post-order: both child links, at offsets 92 and 96, are read and handled
    /// before the node itself is released. Recursion depth equals subtree height, and passing the
    /// nil sentinel does nothing.
    /// </summary>
    internal static unsafe void DeleteNodeTree(IntTree* b, IntTree.CNode* pNode)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (pNode != tree->nil)
        {
            DeleteNodeTree(b, (IntTree.CNode*)LinkAt(pNode, 92));
            DeleteNodeTree(b, (IntTree.CNode*)LinkAt(pNode, 96));
            FreeIntTreeNode(b, pNode);
        }
    }

    /// <summary>
    /// Releases the string stored at byte offset 16 of each 40-byte element; no other part of the
    /// element is touched.
    /// </summary>
    internal static unsafe void DestructRecordingStatuses(CRecordingStreamStatusData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseStringField(element + 16);
            element += RecordingStatusSize;
        }
    }

    /// <summary>
    /// Releases the string at byte offset 16 of each 24-byte element.
    /// </summary>
    internal static unsafe void DestructStreamNotifications(CStreamNotificationData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseStringField(element + 16);
            element += StreamNotificationSize;
        }
    }

    /// <summary>
    /// Starting from pNode, follows the link at offset 20 until it reaches the nil sentinel and
    /// returns the last real node reached. Null or nil input gives null.
    /// </summary>
    internal static unsafe DoubleMap.CNode* FindRootNode(DoubleMap* b, DoubleMap.CNode* pNode)
    {
        if (pNode != null)
        {
            void* nil = ((NativeTreeLayout*)b)->nil;
            if (pNode != nil)
            {
                DoubleMap.CNode* node = pNode;
                while (true)
                {
                    void* next = LinkAt(node, 20);
                    if (next == nil)
                    {
                        break;
                    }
                    node = (DoubleMap.CNode*)next;
                }
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// Resizes the 8-byte element array in the same pattern as the other count setters, except that
    /// no per-element destruction runs, either when clearing to zero or when shrinking.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetPairCount(ElementBuffer8* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructPairs(ElementAt(header->data, size, PairElementSize), nNewSize - size);
            }
            // When shrinking, only size is lowered; the slots beyond it keep their bytes and are
            // reused by the next construction.
            header->size = nNewSize;
        }
        else
        {
            if (!ReserveElements8(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructPairs(ElementAt(header->data, size, PairElementSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Resizes the array of 280-byte channel health status elements, constructing new tail elements
    /// and destroying dropped ones. Returns false only if ReserveElements280 fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetRecordCount(ElementBuffer280* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                DestructChannelHealthStatuses((CChannelHealthStatusData*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructChannelHealthStatuses((CChannelHealthStatusData*)ElementAt(header->data, size, ChannelHealthStatusSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                DestructChannelHealthStatuses((CChannelHealthStatusData*)ElementAt(header->data, nNewSize, ChannelHealthStatusSize), size - nNewSize);
            }
            header->size = nNewSize;
        }
        else
        {
            if (!ReserveElements280(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructChannelHealthStatuses((CChannelHealthStatusData*)ElementAt(header->data, size, ChannelHealthStatusSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Runs DestructChannelHealthStatus on each of nElements consecutive 280-byte elements in
    /// place.
    /// </summary>
    internal static unsafe void DestructChannelHealthStatuses(CChannelHealthStatusData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            DestructChannelHealthStatus((CChannelHealthStatusData*)element);
            element += ChannelHealthStatusSize;
        }
    }

    /// <summary>
    /// Post-order release of a subtree whose child links sit at offsets 12 and 16; each node goes
    /// back through FreeIntPairTreeNode after both of its children.
    /// </summary>
    internal static unsafe void DeleteIntMapTree(AuditPolicyBlock* b, AuditPolicyBlock.CNode* pNode)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (pNode != tree->nil)
        {
            DeleteIntMapTree(b, (AuditPolicyBlock.CNode*)LinkAt(pNode, 12));
            DeleteIntMapTree(b, (AuditPolicyBlock.CNode*)LinkAt(pNode, 16));
            FreeIntPairTreeNode(b, pNode);
        }
    }

    /// <summary>
    /// Descends through the link at offset 12 until the next step would reach nil, returning the
    /// leftmost node under pNode; null or nil input gives null.
    /// </summary>
    internal static unsafe AuditPolicyBlock.CNode* FindLowestMapNode(AuditPolicyBlock* b, AuditPolicyBlock.CNode* pNode)
    {
        if (pNode != null)
        {
            void* nil = ((NativeTreeLayout*)b)->nil;
            if (pNode != nil)
            {
                AuditPolicyBlock.CNode* node = pNode;
                while (true)
                {
                    void* left = LinkAt(node, 12);
                    if (left == nil)
                    {
                        break;
                    }
                    node = (AuditPolicyBlock.CNode*)left;
                }
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the earliest node in order whose int key, read from the first four bytes of the
    /// node, equals key, or null when none matches.
    /// </summary>
    internal static unsafe AuditPolicyBlock.CNode* FindFirstNodeForKey(AuditPolicyBlock* b, int key)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        AuditPolicyBlock.CNode* node = (AuditPolicyBlock.CNode*)tree->root;
        AuditPolicyBlock.CNode* match = null;
        // An ordinary binary search that stops at the first equal key it meets; with duplicates
        // this may be any of the equal nodes, not necessarily the first.
        while (node != tree->nil && match == null)
        {
            int nodeKey = *(int*)node;
            if (key < nodeKey)
            {
                node = (AuditPolicyBlock.CNode*)LinkAt(node, 12);
            }
            else if (key == nodeKey)
            {
                match = node;
            }
            else
            {
                node = (AuditPolicyBlock.CNode*)LinkAt(node, 16);
            }
        }
        if (match == null)
        {
            return null;
        }
        // Walks backward from the hit while keys still match. With keys 5, 7, 7, 7, 9 and a search
        // that lands on the middle 7, two steps back reach the first 7, and the next predecessor,
        // 5, ends the loop.
        AuditPolicyBlock.CNode* previous = PreviousIntMapNode(b, match);
        while (previous != null && key == *(int*)previous)
        {
            match = previous;
            previous = PreviousIntMapNode(b, previous);
        }
        return match;
    }

    /// <summary>
    /// Puts the tree header into its empty state with the given block size and returns the same
    /// pointer. Nothing is allocated, and any previous contents are not released.
    /// </summary>
    internal static unsafe AuditPolicyBlock* InitIntMap(AuditPolicyBlock* b, uint nBlockSize)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        tree->root = null;
        tree->count = 0u;
        tree->freeList = null;
        tree->blocks = null;
        tree->blockSize = nBlockSize;
        tree->nil = null;
        return b;
    }

    /// <summary>
    /// Returns the leftmost node reached from pNode through the offset-12 link, or null for null or
    /// nil input.
    /// </summary>
    internal static unsafe NodeList.CNode* FindLowestListNode(NodeList* b, NodeList.CNode* pNode)
    {
        if (pNode != null)
        {
            void* nil = ((NativeTreeLayout*)b)->nil;
            if (pNode != nil)
            {
                NodeList.CNode* node = pNode;
                while (true)
                {
                    void* left = LinkAt(node, 12);
                    if (left == nil)
                    {
                        break;
                    }
                    node = (NodeList.CNode*)left;
                }
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// Same first-match lookup as FindFirstNodeForKey, but for NodeList nodes: binary search on the
    /// leading int key, then a step back with PreviousListNode past any equal predecessors.
    /// </summary>
    internal static unsafe NodeList.CNode* FindListNodeForKey(NodeList* b, int key)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        NodeList.CNode* node = (NodeList.CNode*)tree->root;
        NodeList.CNode* match = null;
        while (node != tree->nil && match == null)
        {
            int nodeKey = *(int*)node;
            if (key < nodeKey)
            {
                node = (NodeList.CNode*)LinkAt(node, 12);
            }
            else if (key == nodeKey)
            {
                match = node;
            }
            else
            {
                node = (NodeList.CNode*)LinkAt(node, 16);
            }
        }
        if (match == null)
        {
            return null;
        }
        NodeList.CNode* previous = PreviousListNode(b, match);
        while (previous != null && key == *(int*)previous)
        {
            match = previous;
            previous = PreviousListNode(b, previous);
        }
        return match;
    }

    /// <summary>
    /// Empties the tree completely: destroys every node reachable from root, then frees each
    /// allocation block and resets the header so the tree reads as empty.
    /// </summary>
    internal static unsafe void FreeAllBlocks(NodeList* b)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        // The tree walk runs while all blocks are still allocated, before the block chain is freed
        // below.
        if (tree->root != tree->nil)
        {
            DestroyCharTreeSubtree(b, (NodeList.CNode*)tree->root);
        }
        tree->count = 0u;
        void* block = tree->blocks;
        while (block != null)
        {
            // The next pointer is read before the block is freed, because it lives inside that
            // block.
            void* next = *(void**)block;
            free(block);
            block = next;
        }
        tree->blocks = null;
        tree->freeList = null;
        // Root is set to the sentinel rather than null, so the nil comparisons in the search and
        // walk routines still see an empty tree.
        tree->root = tree->nil;
    }

    /// <summary>
    /// Resizes the 72-byte view port array, calling DeleteLayoutViewPort on every element that is
    /// dropped and constructing new tail elements when growing. Returns false only when
    /// EnsureLayoutViewPortCapacity fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetLayoutViewPortCount(LayoutViewPortArray* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                byte* element = (byte*)header->data;
                for (uint remaining = header->size; remaining > 0u; remaining--)
                {
                    // Each element is destroyed in place, with a second argument of 0, before the
                    // whole buffer is freed in one call.
                    DeleteLayoutViewPort((CLayoutViewPortData*)element, 0u);
                    element += LayoutViewPortSize;
                }
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructLayoutViewPorts((CLayoutViewPortData*)ElementAt(header->data, size, LayoutViewPortSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                byte* element = ElementAt(header->data, nNewSize, LayoutViewPortSize);
                for (uint remaining = size - nNewSize; remaining > 0u; remaining--)
                {
                    DeleteLayoutViewPort((CLayoutViewPortData*)element, 0u);
                    element += LayoutViewPortSize;
                }
            }
            header->size = nNewSize;
        }
        else
        {
            if (!EnsureLayoutViewPortCapacity(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructLayoutViewPorts((CLayoutViewPortData*)ElementAt(header->data, size, LayoutViewPortSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Appends one constructed view port and returns its index, which is the old size. The sum goes
    /// through AddUIntChecked, and an allocation failure becomes an E_OUTOFMEMORY HRESULT.
    /// </summary>
    internal static unsafe uint AppendLayoutViewPort(LayoutViewPortArray* b)
    {
        uint index = ((NativeArrayLayout*)b)->size;
        if (!SetLayoutViewPortCount(b, AddUIntChecked(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return index;
    }

    /// <summary>
    /// Capacity growth for view port arrays; it follows the same rules and worked numbers as
    /// EnsureIntCapacity, with a 72-byte stride.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnsureLayoutViewPortCapacity(LayoutViewPortArray* b, uint nNewSize)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        uint capacity = header->capacity;
        if (nNewSize > capacity)
        {
            if (header->data == null)
            {
                uint growBy = (uint)header->growBy;
                uint allocationSize = growBy <= nNewSize ? nNewSize : growBy;
                void* buffer = calloc(allocationSize, LayoutViewPortSize);
                header->data = buffer;
                if (buffer == null)
                {
                    return false;
                }
                header->capacity = allocationSize;
            }
            else
            {
                uint growBy = (uint)header->growBy;
                if (growBy == 0u)
                {
                    growBy = capacity >> 1;
                    uint shortfall = nNewSize - capacity;
                    if (shortfall > growBy)
                    {
                        growBy = shortfall;
                    }
                }
                uint grown = growBy + capacity;
                uint newCapacity = nNewSize >= grown ? nNewSize : grown;
                CLayoutViewPortData* buffer = (CLayoutViewPortData*)calloc(newCapacity, LayoutViewPortSize);
                if (buffer == null)
                {
                    return false;
                }
                // Live elements are moved into the new buffer through CopyLayoutViewPortArray
                // before the old buffer is freed.
                CopyLayoutViewPortArray(buffer, (CLayoutViewPortData*)header->data, header->size);
                free(header->data);
                header->data = buffer;
                header->capacity = newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs DestructPreset on each of nElements consecutive 24-byte presets.
    /// </summary>
    internal static unsafe void DestructPresets(CPreset* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            DestructPreset((CPreset*)element);
            element += PresetSize;
        }
    }

    /// <summary>
    /// Resizes the tour route point array. Dropped elements go through ClearTourRoutePoints and new
    /// ones through ConstructTourRoutePoints, and the call returns false only if
    /// ReserveTourRoutePoints fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetTourRoutePointCount(TourRoutePointArray* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                ClearTourRoutePoints((CTourRoutePoint*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructTourRoutePoints((CTourRoutePoint*)ElementAt(header->data, size, TourRoutePointSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                ClearTourRoutePoints((CTourRoutePoint*)ElementAt(header->data, nNewSize, TourRoutePointSize), size - nNewSize);
            }
            header->size = nNewSize;
        }
        else
        {
            if (!ReserveTourRoutePoints(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructTourRoutePoints((CTourRoutePoint*)ElementAt(header->data, size, TourRoutePointSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// The start of each 24-byte element is treated as a VARIANT and cleared with VariantClear,
    /// which releases any string or interface it holds and sets its type to empty.
    /// </summary>
    internal static unsafe void ClearTourRoutePoints(CTourRoutePoint* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            VariantClear((tagVARIANT*)element);
            element += TourRoutePointSize;
        }
    }

    /// <summary>
    /// Runs DestructTour on each of nElements consecutive 28-byte tours.
    /// </summary>
    internal static unsafe void DestructTours(CTour* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            DestructTour((CTour*)element);
            element += TourSize;
        }
    }

    /// <summary>
    /// Grows the layout list by one through ReserveElements28 and returns the index of the new
    /// slot, which is the old size; a false result is raised as E_OUTOFMEMORY.
    /// </summary>
    internal static unsafe uint AddSequenceLayout(LayoutList* b)
    {
        uint index = ((NativeArrayLayout*)b)->size;
        if (!ReserveElements28(b, AddUIntChecked(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return index;
    }

    /// <summary>
    /// Appends copies of every source element to the end of b and returns the index where the
    /// copies begin. An empty source leaves b unchanged and returns its current size.
    /// </summary>
    internal static unsafe uint AppendSequenceLayouts(LayoutList* b, LayoutList* aSrc)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        NativeArrayLayout* source = (NativeArrayLayout*)aSrc;
        uint start = header->size;
        if (!ReserveElements28(b, AddUIntChecked(start, source->size), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        // The source count and data pointer are read after the reservation; targets start at the
        // old end of b.
        uint count = source->size;
        byte* sourceElement = (byte*)source->data;
        byte* targetElement = ElementAt(header->data, start, SequenceLayoutSize);
        for (uint remaining = count; remaining > 0u; remaining--)
        {
            // CopyVisualLayoutData copies the element's leading part, and the int at byte offset
            // 24 is then copied directly.
            CopyVisualLayoutData((CVisualLayoutData*)targetElement, (CVisualLayoutData*)sourceElement);
            *(int*)(targetElement + 24) = *(int*)(sourceElement + 24);
            sourceElement += SequenceLayoutSize;
            targetElement += SequenceLayoutSize;
        }
        return start;
    }

    /// <summary>
    /// Removes nCount layouts starting at iElement. The removed elements are destroyed first, then
    /// the tail is moved down over them and size is lowered. Out-of-range or wrapping ranges raise
    /// E_INVALIDARG, using the same check as RemoveAt.
    /// </summary>
    internal static unsafe void RemoveSequenceLayouts(LayoutList* b, uint iElement, uint nCount)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        uint end = iElement + nCount;
        if (end >= iElement && end >= nCount && end <= header->size)
        {
            uint moveCount = header->size - end;
            // Destruction comes before the move so the tail copies land in slots whose old
            // resources are already released.
            DestructSequenceLayouts((CSequenceLayoutData*)ElementAt(header->data, iElement, SequenceLayoutSize), nCount);
            if (moveCount > 0u)
            {
                CopySequenceLayoutArray((CSequenceLayoutData*)ElementAt(header->data, iElement, SequenceLayoutSize), (CSequenceLayoutData*)ElementAt(header->data, end, SequenceLayoutSize), moveCount);
            }
            header->size -= nCount;
            return;
        }
        ThrowHResult(E_INVALIDARG);
    }

    /// <summary>
    /// Releases the view port array embedded at byte offset 8 of each 28-byte layout through
    /// FreeVideoWallViewPorts; other fields are left as they are.
    /// </summary>
    internal static unsafe void DestructSequenceLayouts(CSequenceLayoutData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            FreeVideoWallViewPorts((LayoutViewPortArray*)(element + 8));
            element += SequenceLayoutSize;
        }
    }

    /// <summary>
    /// Resizes the 56-byte video wall screen array, constructing or destroying only the tail that
    /// changes. Returns false only when ReserveVideoWallScreens fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetVideoWallScreenCount(VideoWallItems* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                DestructVideoWallScreens((CVideoWallScreenData*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructVideoWallScreens((CVideoWallScreenData*)ElementAt(header->data, size, VideoWallScreenSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                DestructVideoWallScreens((CVideoWallScreenData*)ElementAt(header->data, nNewSize, VideoWallScreenSize), size - nNewSize);
            }
            header->size = nNewSize;
        }
        else
        {
            if (!ReserveVideoWallScreens(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructVideoWallScreens((CVideoWallScreenData*)ElementAt(header->data, size, VideoWallScreenSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Appends one constructed screen and returns its index, the old size; if growth fails it
    /// raises E_OUTOFMEMORY instead of returning.
    /// </summary>
    internal static unsafe uint AddVideoWallScreen(VideoWallItems* b)
    {
        uint index = ((NativeArrayLayout*)b)->size;
        if (!SetVideoWallScreenCount(b, AddUIntChecked(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return index;
    }

    /// <summary>
    /// Runs DestructVideoWallScreen on each of nElements consecutive 56-byte screens.
    /// </summary>
    internal static unsafe void DestructVideoWallScreens(CVideoWallScreenData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            DestructVideoWallScreen((CVideoWallScreenData*)element);
            element += VideoWallScreenSize;
        }
    }

    /// <summary>
    /// Resizes the 48-byte backup file array, destroying dropped elements and constructing added
    /// ones. Returns false only when ReserveBackupFiles fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetBackupFileCount(ArrayHeader* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                DestructBackupFiles((CBackupFileData*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructBackupFiles((CBackupFileData*)ElementAt(header->data, size, BackupFileSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                DestructBackupFiles((CBackupFileData*)ElementAt(header->data, nNewSize, BackupFileSize), size - nNewSize);
            }
            header->size = nNewSize;
        }
        else
        {
            if (!ReserveBackupFiles(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructBackupFiles((CBackupFileData*)ElementAt(header->data, size, BackupFileSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Runs DestructBackupFile on each of nElements consecutive 48-byte elements in place.
    /// </summary>
    internal static unsafe void DestructBackupFiles(CBackupFileData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            DestructBackupFile((CBackupFileData*)element);
            element += BackupFileSize;
        }
    }

    /// <summary>
    /// Post-order release of a subtree with child links at offsets 12 and 16; each node is passed
    /// to FreeBookmarkSeverityNode after both of its children.
    /// </summary>
    internal static unsafe void DeleteTitleMapTree(PolicyBlock* b, PolicyBlock.CNode* pNode)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (pNode != tree->nil)
        {
            DeleteTitleMapTree(b, (PolicyBlock.CNode*)LinkAt(pNode, 12));
            DeleteTitleMapTree(b, (PolicyBlock.CNode*)LinkAt(pNode, 16));
            FreeBookmarkSeverityNode(b, pNode);
        }
    }

    /// <summary>
    /// Returns the leftmost node under pNode, reached through the offset-12 link, or null for null
    /// or nil input.
    /// </summary>
    internal static unsafe PolicyBlock.CNode* FindLowestTitleMapNode(PolicyBlock* b, PolicyBlock.CNode* pNode)
    {
        if (pNode != null)
        {
            void* nil = ((NativeTreeLayout*)b)->nil;
            if (pNode != nil)
            {
                PolicyBlock.CNode* node = pNode;
                while (true)
                {
                    void* left = LinkAt(node, 12);
                    if (left == nil)
                    {
                        break;
                    }
                    node = (PolicyBlock.CNode*)left;
                }
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// Binary search on the node's leading int key, then steps back with PreviousTitleMapNode so
    /// that, among equal keys, the earliest node in order is returned; null when there is no match.
    /// </summary>
    internal static unsafe PolicyBlock.CNode* FindTitleMapNode(PolicyBlock* b, int key)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        PolicyBlock.CNode* node = (PolicyBlock.CNode*)tree->root;
        PolicyBlock.CNode* match = null;
        while (node != tree->nil && match == null)
        {
            int nodeKey = *(int*)node;
            if (key < nodeKey)
            {
                node = (PolicyBlock.CNode*)LinkAt(node, 12);
            }
            else if (key == nodeKey)
            {
                match = node;
            }
            else
            {
                node = (PolicyBlock.CNode*)LinkAt(node, 16);
            }
        }
        if (match == null)
        {
            return null;
        }
        PolicyBlock.CNode* previous = PreviousTitleMapNode(b, match);
        while (previous != null && key == *(int*)previous)
        {
            match = previous;
            previous = PreviousTitleMapNode(b, previous);
        }
        return match;
    }

    /// <summary>
    /// Resizes the 8-byte identifier and title pair array, releasing the strings of dropped pairs
    /// and constructing new pairs. Returns false only if ReserveIdentifierTitlePairs fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetIdentifierTitlePairCount(IdentifierTitlePairArray* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                DestructIdentifierTitlePairs((CIdentifierTitlePairData*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
        }
        else if (nNewSize <= header->capacity)
        {
            uint size = header->size;
            if (nNewSize > size)
            {
                ConstructIdentifierTitlePairs((CIdentifierTitlePairData*)ElementAt(header->data, size, IdentifierTitlePairSize), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                DestructIdentifierTitlePairs((CIdentifierTitlePairData*)ElementAt(header->data, nNewSize, IdentifierTitlePairSize), size - nNewSize);
            }
            header->size = nNewSize;
        }
        else
        {
            if (!ReserveIdentifierTitlePairs(b, nNewSize))
            {
                return false;
            }
            uint size = header->size;
            ConstructIdentifierTitlePairs((CIdentifierTitlePairData*)ElementAt(header->data, size, IdentifierTitlePairSize), nNewSize - size);
            header->size = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Each 8-byte pair keeps a string pointer at byte offset 4, which is released through its
    /// header; the first four bytes need no cleanup.
    /// </summary>
    internal static unsafe void DestructIdentifierTitlePairs(CIdentifierTitlePairData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseStringField(element + 4);
            element += IdentifierTitlePairSize;
        }
    }
}
