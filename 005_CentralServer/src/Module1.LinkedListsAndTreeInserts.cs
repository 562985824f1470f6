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
    private static unsafe __POSITION* LinkTailNode(void* list, byte* node)
    {
        if (node == null)
        {
            ThrowHResult(E_FAIL);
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
    /// A new GCHandle to the object the source handle points at, as a copied gcroot holds.
    /// </summary>
    private static unsafe int CopyHandle(void* source)
    {
        object target = ((GCHandle)new IntPtr(*(int*)source)).Target;
        return (int)GCHandle.ToIntPtr(GCHandle.Alloc(target));
    }

    /// <summary>
    /// The element is a string: the new node holds a reference of its own to value's text.
    /// </summary>
    internal static unsafe __POSITION* AddTailValue(StringNodeList* list, int value)
    {
        AllocNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            CopyStringRef((StringRef*)(node + 8), (StringRef*)&value);
        }
        return LinkTailNode(list, node);
    }

    /// <summary>
    /// The element is itself a list of values: the new node's list starts empty (block size 10)
    /// and receives a copy of every value of the source list.
    /// </summary>
    internal static unsafe __POSITION* AddTailPayload(StringQueryNodeList* list, ListPayload* value)
    {
        AllocBatNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            InitBatNode((StringQueryNodeList.CNode*)node);
            AppendListNodes((StringNodeList*)(node + 8), (StringNodeList*)value);
        }
        return LinkTailNode(list, node);
    }

    internal static unsafe __POSITION* AddNodeTail(ChannelCapabilitiesRootList* list, ChannelCapabilitiesRoot* value)
    {
        ExtendFreeNodes(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = CopyHandle(value);
        }
        return LinkTailNode(list, node);
    }

    internal static unsafe __POSITION* AddNodeTail(ChannelNotificationsRootList* list, ChannelNotificationsRoot* value)
    {
        ExtendFreeNodesList(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = CopyHandle(value);
        }
        return LinkTailNode(list, node);
    }

    internal static unsafe __POSITION* AddTailConnectionStatusHandler(ConnectionStatusNodeList* list, ConnectionStatusHandlerRoot* value)
    {
        NewConnectionStatusNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            *(int*)(node + 8) = CopyHandle(value);
        }
        return LinkTailNode(list, node);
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
        LinkTailNode(handlers, node);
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
                ThrowHResult(E_FAIL);
            }
            *(void**)list = *(void**)kill;
            ReleaseDomainHandleNode(list, kill);
        }
        ResetList(list);
    }

    internal static unsafe void ClearNodeHandleList(NodeHandleList* list)
    {
        while (*(int*)((byte*)list + 8) > 0)
        {
            NodeHandleList.CNode* kill = *(NodeHandleList.CNode**)list;
            if (kill == null)
            {
                ThrowHResult(E_FAIL);
            }
            *(void**)list = *(void**)kill;
            ReleaseMapHandleNode(list, kill);
        }
        ResetList(list);
    }

    internal static unsafe void FreeNodeBlocks(NetworkAdapterNodeList* list)
    {
        while (*(int*)((byte*)list + 8) > 0)
        {
            NetworkAdapterNodeList.CNode* kill = *(NetworkAdapterNodeList.CNode**)list;
            if (kill == null)
            {
                ThrowHResult(E_FAIL);
            }
            *(void**)list = *(void**)kill;
            ReturnNodeToPool(list, kill);
        }
        ResetList(list);
    }

    internal static unsafe void FreeProviderDataPlexes(ProviderDataPool* pool)
    {
        while (*(int*)((byte*)pool + 8) > 0)
        {
            ProviderDataPool.CNode* kill = *(ProviderDataPool.CNode**)pool;
            if (kill == null)
            {
                ThrowHResult(E_FAIL);
            }
            *(void**)pool = *(void**)kill;
            ReturnPoolNode(pool, kill);
        }
        ResetList(pool);
    }

    internal static unsafe void FreeServerDataPlexes(ServerDataPool* pool)
    {
        while (*(int*)((byte*)pool + 8) > 0)
        {
            ServerDataPool.CNode* kill = *(ServerDataPool.CNode**)pool;
            if (kill == null)
            {
                ThrowHResult(E_FAIL);
            }
            *(void**)pool = *(void**)kill;
            ReturnServerDataNode(pool, kill);
        }
        ResetList(pool);
    }

    private static unsafe void ResetList(void* list)
    {
        *(void**)list = null;
        *(void**)((byte*)list + 4) = null;
        *(void**)((byte*)list + 16) = null;
        FreeBlockChain((void**)((byte*)list + 12));
    }

    /// <summary>
    /// Returns a node of the int-to-int tree to the free list (linked through the left link at
    /// offset 12); the pair owns nothing.
    /// </summary>
    internal static unsafe void FreeIntPairTreeNode(AuditPolicyBlock* b, AuditPolicyBlock.CNode* pNode)
    {
        if (pNode == null)
        {
            ThrowHResult(E_FAIL);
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
            DestroyServerTree(nil, *(byte**)map);
        }
        *(int*)((byte*)map + 4) = 0;
        FreeBlockChain((void**)((byte*)map + 12));
        *(void**)((byte*)map + 8) = null;
        *(void**)map = nil;
    }

    private static unsafe void DestroyServerTree(void* nil, byte* node)
    {
        if (node != nil)
        {
            DestroyServerTree(nil, *(byte**)(node + 44));
            DestroyServerTree(nil, *(byte**)(node + 48));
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
        byte* node = NewTreeNodeOfColour((NativeTreeLayout*)b, SeverityNodeSize, 8);
        *(int*)node = *(int*)key;
        *(uint*)(node + 4) = value;
        return (NativeLists.SeverityMap.CNode*)node;
    }

    private const uint SeverityNodeSize = 24u;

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
        for (byte* node = FirstTreeNode(from, 8); node != null; node = NextTreeNode(from, node, 8))
        {
            InsertIntPair((NativeLists.AuditPolicyBlock*)target, *(int*)node, *(int*)(node + 4));
        }
    }

    /// <summary>
    /// Adds a key and value to an int-to-int tree (node: key at 0, value at 4, colour at 8) and
    /// restores its red-black balance; equal keys go to the left.
    /// </summary>
    internal static unsafe NativeLists.AuditPolicyBlock.CNode* InsertIntPair(NativeLists.AuditPolicyBlock* map, int key, int value)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)map;
        byte* added = NewTreeNodeOfColour(tree, SeverityNodeSize, 8);
        *(int*)added = key;
        *(int*)(added + 4) = value;
        InsertTreeNode(tree, added, 8, false);
        return (NativeLists.AuditPolicyBlock.CNode*)added;
    }

    /// <summary>
    /// Adds a pair to the tree of text keys and text arrays (node: key text at 0, the array at 4,
    /// colour at 20, links at 24, 28 and 32): the key is copied from key, the array's texts from
    /// value. Equal keys are kept (the caller looks the key up first).
    /// </summary>
    internal static unsafe ArrayHeader2.CPair* CreatePair(ArrayHeader2* b, char* key, ElementBuffer* value)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        byte* node = NewTreeNodeOfColour(tree, 36u, 20);
        InitStringAt(node, 0);
        int length = 0;
        while (key != null && key[length] != '\0')
        {
            length++;
        }
        SetStringValue((StringRef*)node, key, length);
        for (int offset = 4; offset < 20; offset += 4)
        {
            *(int*)(node + offset) = 0;
        }
        CopyObjectArray((ObjectArrayHolder*)(node + 4), (ObjectArrayHolder*)value);
        InsertTreeNode(tree, node, 20, true);
        return (ArrayHeader2.CPair*)node;
    }

    // The ordered trees keep a pair at the start of each node, then the colour (0 red, 1 black)
    // and the left, right and parent links; colour is the offset of the colour word, the links
    // follow it at +4, +8 and +12.

    /// <summary>
    /// The leftmost node of the tree, or null when it is empty.
    /// </summary>
    private static unsafe byte* FirstTreeNode(NativeTreeLayout* tree, int colour)
    {
        byte* node = (byte*)tree->root;
        if (node == null || node == tree->nil)
        {
            return null;
        }
        while (*(byte**)(node + colour + 4) != tree->nil)
        {
            node = *(byte**)(node + colour + 4);
        }
        return node;
    }

    private static unsafe byte* NextTreeNode(NativeTreeLayout* tree, byte* node, int colour)
    {
        return (byte*)StepTreeNode(tree, node, colour + 4, true);
    }

    /// <summary>
    /// Takes a node from the free list (linked through the left link; refilled with a block of
    /// block-size nodes when empty, the black sentinel being made on first use as the root) and
    /// makes it a red leaf counted in the tree. The caller writes the pair.
    /// </summary>
    private static unsafe byte* NewTreeNodeOfColour(NativeTreeLayout* tree, uint nodeSize, int colour)
    {
        return NewTreeNodeWithLeftOffset(tree, nodeSize, colour + 4);
    }

    /// <summary>
    /// Orders two keys: ints, or texts compared by UTF-16 code units.
    /// </summary>
    private static unsafe int CompareTreeKeys(byte* left, byte* right, bool textKey)
    {
        if (!textKey)
        {
            return *(int*)left < *(int*)right ? -1 : (*(int*)left == *(int*)right ? 0 : 1);
        }
        char* a = *(char**)left;
        char* b = *(char**)right;
        while (*a != '\0' && *a == *b)
        {
            a++;
            b++;
        }
        return *a - *b;
    }

    /// <summary>
    /// Links a new red node under its place by key (equal keys go left) and restores the red-black
    /// balance by recolouring and rotating.
    /// </summary>
    private static unsafe void InsertTreeNode(NativeTreeLayout* tree, byte* node, int colour, bool textKey)
    {
        byte* nil = (byte*)tree->nil;
        byte* parent = null;
        byte* current = (byte*)tree->root;
        while (current != nil)
        {
            parent = current;
            current = *(byte**)(current + colour + (CompareTreeKeys(node, current, textKey) <= 0 ? 4 : 8));
        }
        *(byte**)(node + colour + 12) = parent == null ? nil : parent;
        if (parent == null)
        {
            tree->root = node;
        }
        else
        {
            *(byte**)(parent + colour + (CompareTreeKeys(node, parent, textKey) <= 0 ? 4 : 8)) = node;
        }
        byte* x = node;
        while (x != tree->root && *(int*)(*(byte**)(x + colour + 12) + colour) == 0)
        {
            byte* xParent = *(byte**)(x + colour + 12);
            byte* grand = *(byte**)(xParent + colour + 12);
            bool parentIsLeft = xParent == *(byte**)(grand + colour + 4);
            byte* uncle = *(byte**)(grand + colour + (parentIsLeft ? 8 : 4));
            if (*(int*)(uncle + colour) == 0)
            {
                *(int*)(xParent + colour) = 1;
                *(int*)(uncle + colour) = 1;
                *(int*)(grand + colour) = 0;
                x = grand;
                continue;
            }
            if (x == *(byte**)(xParent + colour + (parentIsLeft ? 8 : 4)))
            {
                x = xParent;
                RotateTreeNode(tree, x, parentIsLeft, colour);
                xParent = *(byte**)(x + colour + 12);
                grand = *(byte**)(xParent + colour + 12);
            }
            *(int*)(xParent + colour) = 1;
            *(int*)(grand + colour) = 0;
            RotateTreeNode(tree, grand, !parentIsLeft, colour);
        }
        byte* root = (byte*)tree->root;
        *(int*)(root + colour) = 1;
        *(byte**)(root + colour + 12) = nil;
    }

    /// <summary>
    /// Rotates around x: to the left (x's right child takes its place) or to the right.
    /// </summary>
    private static unsafe void RotateTreeNode(NativeTreeLayout* tree, byte* x, bool left, int colour)
    {
        int inner = colour + (left ? 8 : 4);
        int outer = colour + (left ? 4 : 8);
        int up = colour + 12;
        byte* nil = (byte*)tree->nil;
        byte* y = *(byte**)(x + inner);
        *(byte**)(x + inner) = *(byte**)(y + outer);
        if (*(byte**)(y + outer) != nil)
        {
            *(byte**)(*(byte**)(y + outer) + up) = x;
        }
        byte* parent = *(byte**)(x + up);
        *(byte**)(y + up) = parent;
        if (parent == nil)
        {
            tree->root = y;
        }
        else if (x == *(byte**)(parent + colour + 4))
        {
            *(byte**)(parent + colour + 4) = y;
        }
        else
        {
            *(byte**)(parent + colour + 8) = y;
        }
        *(byte**)(y + outer) = x;
        *(byte**)(x + up) = y;
    }

    /// <summary>
    /// The bookmark policy's severity-to-colour map holds two ints per node, like the int-to-int
    /// trees: a copy takes every pair in key order.
    /// </summary>
    internal static unsafe void AppendBookmarkEntries(BookmarkEntryArray* target, BookmarkEntryArray* source)
    {
        AppendAuditEntries((AuditEntryArray*)target, (AuditEntryArray*)source);
    }

    /// <summary>
    /// Returns a node of the severity-to-colour map to the free list; its pair owns nothing.
    /// </summary>
    internal static unsafe void FreeBookmarkSeverityNode(PolicyBlock* b, PolicyBlock.CNode* pNode)
    {
        FreeIntPairTreeNode((AuditPolicyBlock*)b, (AuditPolicyBlock.CNode*)pNode);
    }

    /// <summary>
    /// Copies the id-to-title map of an external service (both texts, at 0 and 4 of each node) into
    /// the target map, in key order; the texts are shared with the source's.
    /// </summary>
    internal static unsafe void CopyExternalServiceItems(ExternalServiceItemsBase* target, ExternalServiceItemsBase* source)
    {
        NativeTreeLayout* from = (NativeTreeLayout*)source;
        NativeTreeLayout* to = (NativeTreeLayout*)target;
        for (byte* node = FirstTreeNode(from, 8); node != null; node = NextTreeNode(from, node, 8))
        {
            byte* added = NewTreeNodeOfColour(to, 24u, 8);
            CopyStringRef((StringRef*)added, (StringRef*)node);
            CopyStringRef((StringRef*)(added + 4), (StringRef*)(node + 4));
            InsertTreeNode(to, added, 8, true);
        }
    }
}
