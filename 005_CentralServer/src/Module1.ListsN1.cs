using System;
using System.Runtime.InteropServices;
using NativeLists;

/// <summary>
/// Operations of the native linked lists (head 0, tail 4, count 8, block chain 12, free list 16,
/// block size 20; a node is the next link at 0, the previous link at 4 and the element at 8) and of
/// the ordered trees (root 0, count 4, free list 8, block chain 12, block size 16, sentinel 20).
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Takes the first node of the free list, whose element the caller has already constructed,
    /// and links it as the new tail. The free list must have been filled by the list's block
    /// allocator; an empty one raises E_FAIL.
    /// </summary>
    private static unsafe __POSITION* LinkTailNodeN1(void* list, byte* node)
    {
        if (node == null)
        {
            ThrowHResult(-2147467259);
        }
        byte* header = (byte*)list;
        *(void**)(header + 16) = *(void**)node;
        byte* tail = *(byte**)(header + 4);
        *(void**)(node + 4) = tail;
        *(void**)node = null;
        *(int*)(header + 8) = *(int*)(header + 8) + 1;
        if (tail != null)
        {
            *(void**)tail = node;
        }
        else
        {
            *(void**)header = node;
        }
        *(void**)(header + 4) = node;
        return (__POSITION*)node;
    }

    /// <summary>
    /// Frees the chain of node blocks at offset 12; each block's first word links to the next.
    /// </summary>
    private static unsafe void FreeBlockChainN1(void* list, int chainOffset)
    {
        void* block = *(void**)((byte*)list + chainOffset);
        while (block != null)
        {
            void* next = *(void**)block;
            free(block);
            block = next;
        }
        *(void**)((byte*)list + chainOffset) = null;
    }

    /// <summary>
    /// A new GCHandle to the object the source handle points at, as a copied gcroot holds.
    /// </summary>
    private static unsafe int CopyHandleN1(void* source)
    {
        object target = ((GCHandle)new IntPtr(*(int*)source)).Target;
        return (int)GCHandle.ToIntPtr(GCHandle.Alloc(target));
    }

    internal static unsafe __POSITION* AddTailValue(ComPortBlockAmh* list, int value)
    {
        AllocNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = value;
        }
        return LinkTailNodeN1(list, node);
    }

    /// <summary>
    /// The element is itself a list of values: the new node's list starts empty (block size 10)
    /// and receives a copy of every value of the source list.
    /// </summary>
    internal static unsafe __POSITION* AddTailPayload(BatNodeList* list, ListPayload* value)
    {
        AllocBatNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            InitBatNode((BatNodeList.CNode*)node);
            AppendListNodes((ComPortBlockAmh*)(node + 8), (ComPortBlockAmh*)value);
        }
        return LinkTailNodeN1(list, node);
    }

    internal static unsafe __POSITION* AddNodeTail(NodeListD* list, ChannelCapabilitiesRoot* value)
    {
        ExtendFreeNodes(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = CopyHandleN1(value);
        }
        return LinkTailNodeN1(list, node);
    }

    internal static unsafe __POSITION* AddNodeTail(NodeListA* list, ChannelNotificationsRoot* value)
    {
        ExtendFreeNodesList(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = CopyHandleN1(value);
        }
        return LinkTailNodeN1(list, node);
    }

    internal static unsafe __POSITION* AddTailConnectionStatusHandler(ConnectionStatusNodeList* list, ConnectionStatusHandlerRoot* value)
    {
        NewConnectionStatusNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = CopyHandleN1(value);
        }
        return LinkTailNodeN1(list, node);
    }

    /// <summary>
    /// The handler list of the domain status wrapper holds one GCHandle per managed handler; the
    /// handler is added at the tail, so handlers are notified in the order they were added.
    /// </summary>
    internal static unsafe void AddManagedStatusHandler(ManagedStatusHandlerList* list, Quanelin.IManagedDomainStatusHandler p)
    {
        DomainHandleList* handlers = (DomainHandleList*)list;
        NewDomainHandleNodeBlock(handlers);
        byte* node = *(byte**)((byte*)handlers + 16);
        if (node != null)
        {
            *(int*)(node + 8) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(p));
        }
        LinkTailNodeN1(handlers, node);
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGCHandle(ChannelCapabilitiesRoot* b)
    {
        ((GCHandle)new IntPtr(*(int*)b)).Free();
        *(int*)b = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGCHandle(ChannelNotificationsRoot* b)
    {
        ((GCHandle)new IntPtr(*(int*)b)).Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Removes every handle node (each one's GCHandle is freed as its node is returned), then resets
    /// head, tail and free list and frees the node blocks.
    /// </summary>
    internal static unsafe void ClearDomainHandleList(DomainHandleList* list)
    {
        while (*(int*)((byte*)list + 8) > 0)
        {
            DomainHandleList.CNode* kill = *(DomainHandleList.CNode**)list;
            if (kill == null)
            {
                ThrowHResult(-2147467259);
            }
            *(void**)list = *(void**)kill;
            ReleaseDomainHandleNode(list, kill);
        }
        ResetListN1(list);
    }

    internal static unsafe void ClearNodeHandleList(NodeHandleList* list)
    {
        while (*(int*)((byte*)list + 8) > 0)
        {
            NodeHandleList.CNode* kill = *(NodeHandleList.CNode**)list;
            if (kill == null)
            {
                ThrowHResult(-2147467259);
            }
            *(void**)list = *(void**)kill;
            ReleaseMapHandleNode(list, kill);
        }
        ResetListN1(list);
    }

    internal static unsafe void FreeNodeBlocks(AdapterListBlockBzd* list)
    {
        while (*(int*)((byte*)list + 8) > 0)
        {
            AdapterListBlockBzd.CNode* kill = *(AdapterListBlockBzd.CNode**)list;
            if (kill == null)
            {
                ThrowHResult(-2147467259);
            }
            *(void**)list = *(void**)kill;
            ReturnNodeToPool(list, kill);
        }
        ResetListN1(list);
    }

    internal static unsafe void FreeProviderDataPlexes(ProviderDataPool* pool)
    {
        while (*(int*)((byte*)pool + 8) > 0)
        {
            ProviderDataPool.CNode* kill = *(ProviderDataPool.CNode**)pool;
            if (kill == null)
            {
                ThrowHResult(-2147467259);
            }
            *(void**)pool = *(void**)kill;
            ReturnPoolNode(pool, kill);
        }
        ResetListN1(pool);
    }

    internal static unsafe void FreeServerDataPlexes(ServerDataPool* pool)
    {
        while (*(int*)((byte*)pool + 8) > 0)
        {
            ServerDataPool.CNode* kill = *(ServerDataPool.CNode**)pool;
            if (kill == null)
            {
                ThrowHResult(-2147467259);
            }
            *(void**)pool = *(void**)kill;
            ReturnServerDataNode(pool, kill);
        }
        ResetListN1(pool);
    }

    private static unsafe void ResetListN1(void* list)
    {
        *(void**)list = null;
        *(void**)((byte*)list + 4) = null;
        *(void**)((byte*)list + 16) = null;
        FreeBlockChainN1(list, 12);
    }

    /// <summary>
    /// Returns a node of the int-to-int tree to the free list (linked through the left link at
    /// offset 12); the pair owns nothing.
    /// </summary>
    internal static unsafe void FreeIntPairTreeNode(AuditPolicyBlock* b, AuditPolicyBlock.CNode* pNode)
    {
        if (pNode == null)
        {
            ThrowHResult(-2147467259);
        }
        *(void**)((byte*)pNode + 12) = *(void**)((byte*)b + 8);
        *(void**)((byte*)b + 8) = pNode;
        *(uint*)((byte*)b + 4) = *(uint*)((byte*)b + 4) - 1u;
    }

    /// <summary>
    /// Empties the server tree: every node's pair (left link at 44, right at 48) is destroyed,
    /// then the blocks are freed and the root goes back to the sentinel at offset 20.
    /// </summary>
    internal static unsafe void ClearPlexList(BufferBase* map)
    {
        void* nil = *(void**)((byte*)map + 20);
        if (*(void**)map != nil)
        {
            DestroyServerTreeN1(nil, *(byte**)map);
        }
        *(int*)((byte*)map + 4) = 0;
        FreeBlockChainN1(map, 12);
        *(void**)((byte*)map + 8) = null;
        *(void**)map = nil;
    }

    private static unsafe void DestroyServerTreeN1(void* nil, byte* node)
    {
        if (node != nil)
        {
            DestroyServerTreeN1(nil, *(byte**)(node + 44));
            DestroyServerTreeN1(nil, *(byte**)(node + 48));
            ReleaseAtwPair((BufferBase.CPair*)node);
        }
    }

    /// <summary>
    /// A new red leaf of the severity tree (key at 0, value at 4, colour at 8, left, right and
    /// parent links at 12, 16 and 20), taken from the free list. An empty free list is refilled
    /// with a block of block-size nodes; the first time, the black sentinel is created as well and
    /// becomes the root. The caller links the node in.
    /// </summary>
    internal static unsafe NativeLists.SeverityMap.CNode* CreateSeverityNode(NativeLists.SeverityMap* b, CentralServer.AccessControls.AccessControlSeverity* key, uint value)
    {
        byte* node = NewTreeNodeN1((NativeTreeLayout*)b, SeverityNodeSizeN1);
        *(int*)node = *(int*)key;
        *(uint*)(node + 4) = value;
        return (NativeLists.SeverityMap.CNode*)node;
    }

    private const uint SeverityNodeSizeN1 = 24u;

    /// <summary>
    /// Frees the nodes of a subtree of an int-to-text tree in post order (left link at 12, right
    /// at 16): each node's text (at 4) is released and the node goes back to the free list.
    /// </summary>
    internal static unsafe void DestroyCharTreeSubtree(NodeList* b, NodeList.CNode* pNode)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        if (pNode == tree->nil)
        {
            return;
        }
        DestroyCharTreeSubtree(b, (NodeList.CNode*)LinkAt(pNode, 12));
        DestroyCharTreeSubtree(b, (NodeList.CNode*)LinkAt(pNode, 16));
        ReleaseStringAt(pNode, 4);
        *(void**)((byte*)pNode + 12) = tree->freeList;
        tree->freeList = pNode;
        tree->count--;
    }

    /// <summary>
    /// Copies every pair of the source int-to-int tree into the target tree, in key order; equal
    /// keys are kept, so a copy holds the same pairs as its source.
    /// </summary>
    internal static unsafe void AppendAuditEntries(AuditEntryArray* target, AuditEntryArray* source)
    {
        NativeTreeLayout* from = (NativeTreeLayout*)source;
        NativeTreeLayout* to = (NativeTreeLayout*)target;
        for (byte* node = FirstTreeNodeN1(from); node != null; node = NextTreeNodeN1(from, node))
        {
            byte* added = NewTreeNodeN1(to, SeverityNodeSizeN1);
            *(int*)added = *(int*)node;
            *(int*)(added + 4) = *(int*)(node + 4);
            InsertTreeNodeN1(to, added);
        }
    }

    /// <summary>
    /// The leftmost node of the tree, or null when it is empty. Nodes of these trees hold an 8-byte
    /// pair (int key at 0), then the colour at 8 and the left, right and parent links at 12, 16, 20.
    /// </summary>
    private static unsafe byte* FirstTreeNodeN1(NativeTreeLayout* tree)
    {
        byte* node = (byte*)tree->root;
        if (node == null || node == tree->nil)
        {
            return null;
        }
        while (*(byte**)(node + 12) != tree->nil)
        {
            node = *(byte**)(node + 12);
        }
        return node;
    }

    private static unsafe byte* NextTreeNodeN1(NativeTreeLayout* tree, byte* node)
    {
        byte* right = *(byte**)(node + 16);
        if (right != tree->nil)
        {
            node = right;
            while (*(byte**)(node + 12) != tree->nil)
            {
                node = *(byte**)(node + 12);
            }
            return node;
        }
        byte* parent = *(byte**)(node + 20);
        while (parent != tree->nil && parent != null && node == *(byte**)(parent + 16))
        {
            node = parent;
            parent = *(byte**)(parent + 20);
        }
        return parent == tree->nil ? null : parent;
    }

    /// <summary>
    /// Takes a node from the free list (refilled with a block of block-size nodes when empty; the
    /// black sentinel is made on first use and becomes the root) and makes it a red leaf.
    /// </summary>
    private static unsafe byte* NewTreeNodeN1(NativeTreeLayout* tree, uint nodeSize)
    {
        if (tree->freeList == null)
        {
            if (tree->nil == null)
            {
                byte* nil = (byte*)malloc(nodeSize);
                if (nil == null)
                {
                    ThrowHResult(E_OUTOFMEMORY);
                }
                for (uint i = 0u; i < nodeSize; i++)
                {
                    nil[i] = 0;
                }
                *(int*)(nil + 8) = 1;
                *(void**)(nil + 12) = nil;
                *(void**)(nil + 16) = nil;
                *(void**)(nil + 20) = nil;
                tree->nil = nil;
                tree->root = nil;
            }
            CAtlPlex* block = AllocPlex((CAtlPlex**)&tree->blocks, tree->blockSize, nodeSize);
            if (block == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            byte* free = (byte*)block + 8 + (tree->blockSize - 1u) * nodeSize;
            for (int i = (int)tree->blockSize - 1; i >= 0; i--)
            {
                *(void**)(free + 12) = tree->freeList;
                tree->freeList = free;
                free -= nodeSize;
            }
        }
        byte* node = (byte*)tree->freeList;
        tree->freeList = *(void**)(node + 12);
        *(int*)(node + 8) = 0;
        *(void**)(node + 12) = tree->nil;
        *(void**)(node + 16) = tree->nil;
        *(void**)(node + 20) = tree->nil;
        tree->count++;
        return node;
    }

    /// <summary>
    /// Links a new red node under its place by key (equal keys go left) and restores the red-black
    /// balance by recolouring and rotating.
    /// </summary>
    private static unsafe void InsertTreeNodeN1(NativeTreeLayout* tree, byte* node)
    {
        byte* nil = (byte*)tree->nil;
        byte* parent = null;
        byte* current = (byte*)tree->root;
        while (current != nil)
        {
            parent = current;
            current = *(int*)node <= *(int*)current ? *(byte**)(current + 12) : *(byte**)(current + 16);
        }
        *(byte**)(node + 20) = parent == null ? nil : parent;
        if (parent == null)
        {
            tree->root = node;
        }
        else if (*(int*)node <= *(int*)parent)
        {
            *(byte**)(parent + 12) = node;
        }
        else
        {
            *(byte**)(parent + 16) = node;
        }
        byte* x = node;
        while (x != tree->root && *(int*)(*(byte**)(x + 20) + 8) == 0)
        {
            byte* xParent = *(byte**)(x + 20);
            byte* grand = *(byte**)(xParent + 20);
            bool parentIsLeft = xParent == *(byte**)(grand + 12);
            byte* uncle = *(byte**)(grand + (parentIsLeft ? 16 : 12));
            if (*(int*)(uncle + 8) == 0)
            {
                *(int*)(xParent + 8) = 1;
                *(int*)(uncle + 8) = 1;
                *(int*)(grand + 8) = 0;
                x = grand;
                continue;
            }
            if (x == *(byte**)(xParent + (parentIsLeft ? 16 : 12)))
            {
                x = xParent;
                RotateTreeNodeN1(tree, x, parentIsLeft);
                xParent = *(byte**)(x + 20);
                grand = *(byte**)(xParent + 20);
            }
            *(int*)(xParent + 8) = 1;
            *(int*)(grand + 8) = 0;
            RotateTreeNodeN1(tree, grand, !parentIsLeft);
        }
        byte* root = (byte*)tree->root;
        *(int*)(root + 8) = 1;
        *(byte**)(root + 20) = nil;
    }

    /// <summary>
    /// Rotates around x: to the left (x's right child takes its place) or to the right.
    /// </summary>
    private static unsafe void RotateTreeNodeN1(NativeTreeLayout* tree, byte* x, bool left)
    {
        int inner = left ? 16 : 12;
        int outer = left ? 12 : 16;
        byte* nil = (byte*)tree->nil;
        byte* y = *(byte**)(x + inner);
        *(byte**)(x + inner) = *(byte**)(y + outer);
        if (*(byte**)(y + outer) != nil)
        {
            *(byte**)(*(byte**)(y + outer) + 20) = x;
        }
        byte* parent = *(byte**)(x + 20);
        *(byte**)(y + 20) = parent;
        if (parent == nil)
        {
            tree->root = y;
        }
        else if (x == *(byte**)(parent + 12))
        {
            *(byte**)(parent + 12) = y;
        }
        else
        {
            *(byte**)(parent + 16) = y;
        }
        *(byte**)(y + outer) = x;
        *(byte**)(x + 20) = y;
    }
}
