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
}
