using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

/// <summary>
/// The ordered maps (red-black trees: root +0, count +4, free list +8, block chain +12, block
/// size +16, sentinel +20; in a node the colour word comes right before the left, right and parent
/// links), the node lists (head +0, tail +4, count +8, block chain +12, free list +16, block size
/// +20; a node holds next +0, previous +4, element +8) and the hash maps (bins +0, count +4, bin
/// count +8, load factors +12..+20, rehash bounds +24/+28, lock count +32, block size +36, block
/// chain +40, free list +44; a node holds key +0, value +4, next +8, hash +12).
/// </summary>
internal partial class Module1
{
    private const int TreeRootOffset = 0;
    private const int TreeCountOffset = 4;
    private const int TreeFreeOffset = 8;
    private const int TreeBlocksOffset = 12;
    private const int TreeBlockSizeOffset = 16;
    private const int TreeNilOffset = 20;

    /// <summary>Lowest node under pNode (left links from leftOffset); null for null or the sentinel.</summary>
    private static unsafe void* TreeMinimum(void* tree, void* pNode, int leftOffset)
    {
        void* nil = *(void**)((byte*)tree + TreeNilOffset);
        if (pNode == null || pNode == nil)
        {
            return null;
        }
        void* node = pNode;
        while (*(void**)((byte*)node + leftOffset) != nil)
        {
            node = *(void**)((byte*)node + leftOffset);
        }
        return node;
    }

    private static unsafe void* TreeMaximum(void* tree, void* pNode, int leftOffset)
    {
        void* nil = *(void**)((byte*)tree + TreeNilOffset);
        if (pNode == null || pNode == nil)
        {
            return null;
        }
        void* node = pNode;
        while (*(void**)((byte*)node + leftOffset + 4) != nil)
        {
            node = *(void**)((byte*)node + leftOffset + 4);
        }
        return node;
    }

    /// <summary>The in-order successor of pNode, or null after the last node.</summary>
    private static unsafe void* TreeSuccessor(void* tree, void* pNode, int leftOffset)
    {
        return StepTreeNode(tree, pNode, leftOffset, true);
    }

    /// <summary>The in-order predecessor of pNode, or null before the first node.</summary>
    private static unsafe void* TreePredecessor(void* tree, void* pNode, int leftOffset)
    {
        return StepTreeNode(tree, pNode, leftOffset, false);
    }

    /// <summary>
    /// Empties a tree whose nodes have already been destructed (or own nothing): the count drops
    /// to zero, the node blocks are freed and the root is the sentinel again. The sentinel stays.
    /// </summary>
    private static unsafe void ResetTreeStorage(void* tree)
    {
        *(uint*)((byte*)tree + TreeCountOffset) = 0u;
        FreeBlockChain((void**)((byte*)tree + TreeBlocksOffset));
        *(void**)((byte*)tree + TreeFreeOffset) = null;
        *(void**)((byte*)tree + TreeRootOffset) = *(void**)((byte*)tree + TreeNilOffset);
    }

    /// <summary>Frees a chain of node blocks; the first word of each block links to the next.</summary>
    private static unsafe void FreeBlockChain(void** chain)
    {
        void* block = *chain;
        while (block != null)
        {
            void* next = *(void**)block;
            free(block);
            block = next;
        }
        *chain = null;
    }

    /// <summary>
    /// Takes a node of nodeSize bytes for a tree whose left link is at leftOffset. The sentinel is
    /// made on first use (black, linked to itself, and the root of the empty tree); when the free
    /// list is empty a block of blockSize nodes is added (link word first, then the nodes, each put
    /// on the free list through its left link). The new node is red, with all links at the sentinel,
    /// and is counted. The caller writes key and value.
    /// </summary>
    private static unsafe byte* NewTreeNodeWithLeftOffset(void* tree, uint nodeSize, int leftOffset)
    {
        byte* header = (byte*)tree;
        if (*(void**)(header + TreeFreeOffset) == null)
        {
            if (*(void**)(header + TreeNilOffset) == null)
            {
                byte* nil = (byte*)malloc(nodeSize);
                if (nil == null)
                {
                    ThrowHResult(E_OUTOFMEMORY);
                }
                ZeroElements(nil, 1u, nodeSize);
                *(int*)(nil + leftOffset - 4) = 1;
                *(void**)(nil + leftOffset) = nil;
                *(void**)(nil + leftOffset + 4) = nil;
                *(void**)(nil + leftOffset + 8) = nil;
                *(void**)(header + TreeNilOffset) = nil;
                *(void**)(header + TreeRootOffset) = nil;
            }
            uint blockSize = *(uint*)(header + TreeBlockSizeOffset);
            if (blockSize == 0u)
            {
                blockSize = 1u;
            }
            byte* block = (byte*)AllocPlex((CAtlPlex**)(header + TreeBlocksOffset), blockSize, nodeSize);
            if (block == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            byte* node = block + 8 + (blockSize - 1u) * nodeSize;
            for (uint i = blockSize; i > 0u; i--)
            {
                *(void**)(node + leftOffset) = *(void**)(header + TreeFreeOffset);
                *(void**)(header + TreeFreeOffset) = node;
                node -= nodeSize;
            }
        }
        byte* newNode = *(byte**)(header + TreeFreeOffset);
        *(void**)(header + TreeFreeOffset) = *(void**)(newNode + leftOffset);
        ZeroElements(newNode, 1u, nodeSize);
        void* sentinel = *(void**)(header + TreeNilOffset);
        *(int*)(newNode + leftOffset - 4) = 0;
        *(void**)(newNode + leftOffset) = sentinel;
        *(void**)(newNode + leftOffset + 4) = sentinel;
        *(void**)(newNode + leftOffset + 8) = sentinel;
        *(uint*)(header + TreeCountOffset) += 1u;
        return newNode;
    }

    // Node makers of the inserts in Module1.PermissionCopiesAndMapInserts.

    /// <summary>int key, double value at +8; colour +16, links +20..+28 (32 bytes).</summary>
    internal static unsafe DoubleMap.CNode* NewAkeNode(DoubleMap* map, int key, double value)
    {
        byte* node = NewTreeNodeWithLeftOffset(map, 32u, 20);
        *(int*)node = key;
        *(double*)(node + 8) = value;
        return (DoubleMap.CNode*)node;
    }

    /// <summary>int key and value; colour +8, links +12..+20 (24 bytes).</summary>
    internal static unsafe NodeTree.CNode* NewAcnNode(NodeTree* map, int key, int value)
    {
        byte* node = NewTreeNodeWithLeftOffset(map, 24u, 12);
        *(int*)node = key;
        *(int*)(node + 4) = value;
        return (NodeTree.CNode*)node;
    }

    /// <summary>double key and value; colour +16, links +20..+28 (32 bytes).</summary>
    internal static unsafe DoubleKeyMapTree.CNode* NewAvxNode(DoubleKeyMapTree* map, double key, double value)
    {
        byte* node = NewTreeNodeWithLeftOffset(map, 32u, 20);
        *(double*)node = key;
        *(double*)(node + 8) = value;
        return (DoubleKeyMapTree.CNode*)node;
    }

    /// <summary>GUID key, int value at +16; colour +20, links +24..+32 (36 bytes).</summary>
    internal static unsafe GuidKeyMap.CNode* NewCakNode(GuidKeyMap* map, _GUID* key, int value)
    {
        byte* node = NewTreeNodeWithLeftOffset(map, 36u, 24);
        memmove(node, key, 16u);
        *(int*)(node + 16) = value;
        return (GuidKeyMap.CNode*)node;
    }

    // Walks of the int-keyed maps (left link at +12).

    internal static unsafe AuditPolicyBlock.CNode* GetAuditHeadPosition(AuditPolicyBlock* b, int root)
    {
        return (AuditPolicyBlock.CNode*)TreeMinimum(b, (void*)root, 12);
    }

    internal static unsafe AuditPolicyBlock.CNode* GetAuditNextPosition(AuditPolicyBlock* b, AuditPolicyBlock.CNode* pNode)
    {
        return (AuditPolicyBlock.CNode*)TreeSuccessor(b, pNode, 12);
    }

    internal static unsafe AuditPolicyBlock.CNode* PreviousIntMapNode(AuditPolicyBlock* b, AuditPolicyBlock.CNode* pNode)
    {
        return (AuditPolicyBlock.CNode*)TreePredecessor(b, pNode, 12);
    }

    internal static unsafe NodeList.CNode* PreviousListNode(NodeList* b, NodeList.CNode* pNode)
    {
        return (NodeList.CNode*)TreePredecessor(b, pNode, 12);
    }

    internal static unsafe PolicyBlock.CNode* PreviousTitleMapNode(PolicyBlock* b, PolicyBlock.CNode* pNode)
    {
        return (PolicyBlock.CNode*)TreePredecessor(b, pNode, 12);
    }

    /// <summary>RemoveAll of the int map: every node is freed through the tree, then the blocks.</summary>
    internal static unsafe void ReleaseAuditPolicyBlock(AuditPolicyBlock* b)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (tree->root != null && tree->root != tree->nil)
        {
            DeleteIntMapTree(b, (AuditPolicyBlock.CNode*)tree->root);
        }
        ResetTreeStorage(b);
    }

    internal static unsafe void ResetPolicyBlock(AuditPolicyBlock* b)
    {
        ReleaseAuditPolicyBlock(b);
    }

    /// <summary>RemoveAll of the bookmark title map.</summary>
    internal static unsafe void ReleasePolicyBlock(PolicyBlock* b)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (tree->root != null && tree->root != tree->nil)
        {
            DeleteTitleMapTree(b, (PolicyBlock.CNode*)tree->root);
        }
        ResetTreeStorage(b);
    }

    /// <summary>
    /// RemoveAll of the counter map (int key, double value): its nodes own nothing, so freeing the
    /// blocks frees them all.
    /// </summary>
    internal static unsafe void ReleaseDoubleMap(DoubleMap* b)
    {
        ResetTreeStorage(b);
    }

    /// <summary>RemoveAll of the int tree that FreeIntTreeMap empties before freeing its sentinel.</summary>
    internal static unsafe void RemoveAllIntTreeEntries(IntTree* b)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (tree->root != null && tree->root != tree->nil)
        {
            DeleteNodeTree(b, (IntTree.CNode*)tree->root);
        }
        ResetTreeStorage(b);
    }

    // The string-to-string map of the external services (id at +0, title at +4, left link +12).

    internal static unsafe ExternalServiceItems.CNode* GetHeadPosition(ExternalServiceItems* b, int root)
    {
        return (ExternalServiceItems.CNode*)TreeMinimum(b, (void*)root, 12);
    }

    internal static unsafe ExternalServiceItems.CNode* GetNext(ExternalServiceItems* b, ExternalServiceItems.CNode* pNode)
    {
        return (ExternalServiceItems.CNode*)TreeSuccessor(b, pNode, 12);
    }

    /// <summary>FreeNode: both strings go, the node joins the free list and the count drops.</summary>
    internal static unsafe void PushNode(ExternalServiceItems* b, ExternalServiceItems.CNode* pNode)
    {
        ReleaseStringData(*(int*)((byte*)pNode + 4) - StringHeaderBytes);
        ReleaseStringData(*(int*)pNode - StringHeaderBytes);
        *(void**)((byte*)pNode + 12) = *(void**)((byte*)b + TreeFreeOffset);
        *(void**)((byte*)b + TreeFreeOffset) = pNode;
        *(uint*)((byte*)b + TreeCountOffset) -= 1u;
    }

    internal static unsafe void RemoveAllStringEntries(ExternalServiceItems* b)
    {
        void* root = *(void**)b;
        if (root != null && root != *(void**)((byte*)b + TreeNilOffset))
        {
            FreeSubtree(b, (ExternalServiceItems.CNode*)root);
        }
        ResetTreeStorage(b);
    }

    /// <summary>
    /// Find in the string-keyed map of element buffers (key at +0, left link +24): an ordinal
    /// comparison of the text; among equal keys the first in order is returned. Null when absent.
    /// </summary>
    internal static unsafe ArrayHeader2.CNode* LookupPair(ArrayHeader2* b, char* key)
    {
        void* nil = *(void**)((byte*)b + TreeNilOffset);
        byte* node = *(byte**)b;
        byte* match = null;
        while (node != nil && node != null && match == null)
        {
            int compare = CompareText(key, *(char**)node);
            if (compare == 0)
            {
                match = node;
            }
            else
            {
                node = *(byte**)(node + (compare < 0 ? 24 : 28));
            }
        }
        if (match == null)
        {
            return null;
        }
        byte* previous = (byte*)TreePredecessor(b, match, 24);
        while (previous != null && CompareText(key, *(char**)previous) == 0)
        {
            match = previous;
            previous = (byte*)TreePredecessor(b, previous, 24);
        }
        return (ArrayHeader2.CNode*)match;
    }

    private static unsafe int CompareText(char* left, char* right)
    {
        while (*left != '\0' && *left == *right)
        {
            left++;
            right++;
        }
        return *left < *right ? -1 : (*left > *right ? 1 : 0);
    }

    // Node lists.

    /// <summary>
    /// RemoveAll of the network adapter list: each node goes back through ReturnNodeToPool, which
    /// destroys the adapter record and releases the blocks with the last node.
    /// </summary>
    internal static unsafe void ReleaseAdapterList(NetworkAdapterNodeList* b)
    {
        while (*(int*)((byte*)b + 8) > 0)
        {
            NetworkAdapterNodeList.CNode* node = *(NetworkAdapterNodeList.CNode**)b;
            *(void**)b = *(void**)node;
            ReturnNodeToPool(b, node);
        }
        *(void**)b = null;
        *(void**)((byte*)b + 4) = null;
        if (*(void**)((byte*)b + 12) != null)
        {
            FreeNodeBlocks(b);
        }
    }

    /// <summary>The string list of the COM ports is emptied as its RemoveAll does.</summary>
    internal static unsafe void ReleaseComPortBlock(StringNodeList* b)
    {
        RemoveAllStringNodes(b);
    }

    /// <summary>
    /// RemoveAll of a list whose elements own nothing (ReleaseNode destroys nothing either): the
    /// list is emptied and its blocks are freed.
    /// </summary>
    internal static unsafe void RemoveAllNodes(RefCountedList* b)
    {
        *(void**)b = null;
        *(void**)((byte*)b + 4) = null;
        *(int*)((byte*)b + 8) = 0;
        *(void**)((byte*)b + 16) = null;
        FreeBlockChain((void**)((byte*)b + 12));
    }

    internal static unsafe void ReleaseRefCountedList(RefCountedList* b)
    {
        RemoveAllNodes(b);
    }

    // Hash maps with int-sized keys and values (identifier map, pointer map).

    /// <summary>
    /// The bin count for nCount elements at the optimal load: the first prime at or above
    /// nCount / load, and never below 17.
    /// </summary>
    private static unsafe uint PickHashSize(void* map, uint nCount)
    {
        float load = *(float*)((byte*)map + 12);
        double wanted = load > 0f ? nCount / (double)load : nCount;
        uint bins = wanted >= uint.MaxValue ? uint.MaxValue : (uint)wanted;
        if (bins < 17u)
        {
            bins = 17u;
        }
        while (bins < uint.MaxValue && !IsPrime(bins))
        {
            bins++;
        }
        return bins;
    }

    private static bool IsPrime(uint n)
    {
        if (n < 2u)
        {
            return false;
        }
        for (uint d = 2u; d <= n / d; d++)
        {
            if (n % d == 0u)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Rehash into nBins bins (0 picks the size for the current count). A map with no bins yet
    /// only records the count; otherwise every node moves to bin hash % nBins.
    /// </summary>
    private static unsafe void SetHashTableSize(void* map, uint nBins)
    {
        if (nBins == 0u)
        {
            nBins = PickHashSize(map, *(uint*)((byte*)map + 4));
        }
        uint oldBins = *(uint*)((byte*)map + 8);
        if (nBins == oldBins)
        {
            return;
        }
        byte** bins = *(byte***)map;
        if (bins != null)
        {
            byte** newBins = (byte**)@new(nBins * 4u);
            ZeroElements(newBins, nBins, 4u);
            for (uint i = 0u; i < oldBins; i++)
            {
                byte* node = bins[i];
                while (node != null)
                {
                    byte* next = *(byte**)(node + 8);
                    uint bin = *(uint*)(node + 12) % nBins;
                    *(byte**)(node + 8) = newBins[bin];
                    newBins[bin] = node;
                    node = next;
                }
            }
            delete(bins);
            *(byte***)map = newBins;
        }
        *(uint*)((byte*)map + 8) = nBins;
        UpdateHashSizes((HashTable*)map);
    }

    /// <summary>
    /// operator[] of a hash map with an int key (hash = key) and 16-byte nodes: the node holding key,
    /// or a new zeroed one put at the head of its bin (bins and node blocks are made on first use,
    /// and the map rehashes when the count passes its high bound). added tells which.
    /// </summary>
    private static unsafe byte* HashFindOrAdd(void* map, int key, out bool added)
    {
        byte* header = (byte*)map;
        uint nBins = *(uint*)(header + 8);
        if (nBins == 0u)
        {
            nBins = PickHashSize(map, 0u);
            *(uint*)(header + 8) = nBins;
        }
        uint bin = (uint)key % nBins;
        byte** bins = *(byte***)header;
        if (bins != null)
        {
            for (byte* node = bins[bin]; node != null; node = *(byte**)(node + 8))
            {
                if (*(int*)node == key)
                {
                    added = false;
                    return node;
                }
            }
        }
        else
        {
            bins = (byte**)@new(nBins * 4u);
            ZeroElements(bins, nBins, 4u);
            *(byte***)header = bins;
        }
        if (*(void**)(header + 44) == null)
        {
            uint blockSize = *(uint*)(header + 36);
            if (blockSize == 0u)
            {
                blockSize = 1u;
            }
            byte* block = (byte*)AllocPlex((CAtlPlex**)(header + 40), blockSize, 16u);
            if (block == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            byte* free = block + 8 + (blockSize - 1u) * 16u;
            for (uint i = blockSize; i > 0u; i--)
            {
                *(void**)(free + 8) = *(void**)(header + 44);
                *(void**)(header + 44) = free;
                free -= 16;
            }
        }
        byte* newNode = *(byte**)(header + 44);
        *(void**)(header + 44) = *(void**)(newNode + 8);
        ZeroElements(newNode, 1u, 16u);
        *(int*)newNode = key;
        *(uint*)(newNode + 12) = (uint)key;
        *(byte**)(newNode + 8) = bins[bin];
        bins[bin] = newNode;
        uint count = *(uint*)(header + 4) + 1u;
        *(uint*)(header + 4) = count;
        if (count > *(uint*)(header + 24) && *(uint*)(header + 32) == 0u)
        {
            SetHashTableSize(map, PickHashSize(map, count));
        }
        added = true;
        return newNode;
    }

    /// <summary>
    /// The text the criteria map holds for a criteria id; an id not yet in the map gets an entry
    /// with empty text, which the caller then assigns.
    /// </summary>
    internal static unsafe StringRef* LookupCriteria(CriteriaSet* map, int key)
    {
        byte* node = HashFindOrAdd(map, key, out bool added);
        if (added)
        {
            InitEmptyString((StringRef*)(node + 4), GetDefaultStringManager());
        }
        return (StringRef*)(node + 4);
    }

    internal static unsafe uint PickPointerHashSize(PointerHashMap* b, uint nCount)
    {
        return PickHashSize(b, nCount);
    }

    internal static unsafe uint PickIdentifierHashSize(IdentifierHashMap* b, uint nCount)
    {
        return PickHashSize(b, nCount);
    }

    internal static unsafe void SetPointerHashTableSize(PointerHashMap* b, uint nBins)
    {
        SetHashTableSize(b, nBins);
    }

    internal static unsafe void SetIdentifierHashTableSize(IdentifierHashMap* b, uint nBins)
    {
        SetHashTableSize(b, nBins);
    }

    /// <summary>The rehash bounds follow the bin count and the load factors.</summary>
    internal static unsafe void UpdateGridCapacity(PointerHashMap* b)
    {
        UpdateHashSizes((HashTable*)b);
    }

    internal static unsafe void UpdateListCapacity(IdentifierHashMap* b)
    {
        UpdateHashSizes((HashTable*)b);
    }

    /// <summary>The first node of the first non-empty bin; null for an empty map.</summary>
    internal static unsafe __POSITION* GetFirstIdentifierPosition(IdentifierHashMap* b)
    {
        if (*(uint*)((byte*)b + 4) == 0u || *(void**)b == null)
        {
            return null;
        }
        byte** bins = *(byte***)b;
        uint nBins = *(uint*)((byte*)b + 8);
        for (uint i = 0u; i < nBins; i++)
        {
            if (bins[i] != null)
            {
                return (__POSITION*)bins[i];
            }
        }
        return null;
    }

    /// <summary>The next node in the bin, else the first node of a later bin; null at the end.</summary>
    internal static unsafe IdentifierHashMap.CNode* GetNextIdentifierPosition(IdentifierHashMap* b, IdentifierHashMap.CNode* pNode)
    {
        byte* next = *(byte**)((byte*)pNode + 8);
        if (next != null)
        {
            return (IdentifierHashMap.CNode*)next;
        }
        byte** bins = *(byte***)b;
        uint nBins = *(uint*)((byte*)b + 8);
        for (uint i = *(uint*)((byte*)pNode + 12) % nBins + 1u; i < nBins; i++)
        {
            if (bins[i] != null)
            {
                return (IdentifierHashMap.CNode*)bins[i];
            }
        }
        return null;
    }

    /// <summary>
    /// RemoveAll of the identifier map (int keys and values own nothing): the bins go, the count is
    /// zero, the bin count is reset for an empty map and the node blocks are freed.
    /// </summary>
    internal static unsafe void ReleaseIdentifierMap(IdentifierHashMap* b)
    {
        void* bins = *(void**)b;
        if (bins != null)
        {
            delete(bins);
            *(void**)b = null;
        }
        *(uint*)((byte*)b + 4) = 0u;
        if (*(uint*)((byte*)b + 32) == 0u)
        {
            *(uint*)((byte*)b + 8) = PickHashSize(b, 0u);
            UpdateHashSizes((HashTable*)b);
        }
        FreeIdentifierHashPlexes(b);
    }
}
