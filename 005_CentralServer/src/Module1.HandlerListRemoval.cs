using System.Runtime.InteropServices;
using NativeLists;

/// <summary>
/// The handler lists: node lists (head +0, tail +4, count +8, block chain +12, free list +16,
/// block size +20; a node holds next +0, previous +4 and the handler's GCHandle at +8). Removing
/// a node frees its handle through the list's own node release, which resets the list when the
/// last node goes.
/// </summary>
internal partial class Module1
{
    /// <summary>Takes a node out of the chain (RemoveAt without the release).</summary>
    private static unsafe void UnlinkListNode(void* list, void* pNode)
    {
        void* next = *(void**)pNode;
        void* previous = *(void**)((byte*)pNode + 4);
        if (pNode == *(void**)list)
        {
            *(void**)list = next;
        }
        else
        {
            *(void**)previous = next;
        }
        if (pNode == *(void**)((byte*)list + 4))
        {
            *(void**)((byte*)list + 4) = previous;
        }
        else
        {
            *(void**)((byte*)next + 4) = previous;
        }
    }

    /// <summary>RemoveAll: each node is released from the head on, then the storage is reset.</summary>
    internal static unsafe void RemoveAllConnectionStatusHandlers(ConnectionStatusNodeList* b)
    {
        while (*(int*)((byte*)b + 8) > 0)
        {
            ConnectionStatusNodeList.CNode* node = *(ConnectionStatusNodeList.CNode**)b;
            *(void**)b = *(void**)node;
            FreeConnectionStatusNode(b, node);
        }
        ResetList(b);
    }

    internal static unsafe void RemoveAllChannelCapabilitiesHandlers(ChannelCapabilitiesRootList* b)
    {
        while (*(int*)((byte*)b + 8) > 0)
        {
            ChannelCapabilitiesRootList.CNode* node = *(ChannelCapabilitiesRootList.CNode**)b;
            *(void**)b = *(void**)node;
            RemoveNode(b, node);
        }
        ResetList(b);
    }

    internal static unsafe void RemoveAllChannelNotificationsHandlers(ChannelNotificationsRootList* b)
    {
        while (*(int*)((byte*)b + 8) > 0)
        {
            ChannelNotificationsRootList.CNode* node = *(ChannelNotificationsRootList.CNode**)b;
            *(void**)b = *(void**)node;
            RemoveCNode(b, node);
        }
        ResetList(b);
    }

    /// <summary>The reset RemoveNode runs when the last capabilities handler has gone.</summary>
    internal static unsafe void RemoveAllNodes(ChannelCapabilitiesRootList* b)
    {
        RemoveAllChannelCapabilitiesHandlers(b);
    }

    /// <summary>The reset RemoveCNode runs when the last notifications handler has gone.</summary>
    internal static unsafe void RemoveAllNodes(ChannelNotificationsRootList* b)
    {
        RemoveAllChannelNotificationsHandlers(b);
    }

    /// <summary>
    /// Removes the node whose GCHandle targets the same map status handler as element; nothing
    /// happens when no node does.
    /// </summary>
    internal static unsafe void RemoveMapStatusHandle(NodeHandleList* list, MapStatusHandle* element)
    {
        __POSITION* position = FindNodeByElement(list, element, null);
        if (position != null)
        {
            UnlinkListNode(list, position);
            ReleaseMapHandleNode(list, (NodeHandleList.CNode*)position);
        }
    }

    /// <summary>
    /// Removes the domain status handler p from the wrapper's handler list (the list
    /// AddManagedStatusHandler fills); nothing happens when p is not in it.
    /// </summary>
    internal static unsafe void RemoveManagedStatusHandler(ManagedStatusHandlerList* b, Quanelin.IManagedDomainStatusHandler p)
    {
        DomainHandleList* list = (DomainHandleList*)b;
        DomainHandleList.CNode* node = *(DomainHandleList.CNode**)list;
        while (node != null)
        {
            if (object.ReferenceEquals(GetDomainStatusHandler((DomainStatusHandle*)((byte*)node + 8)), p))
            {
                UnlinkListNode(list, node);
                ReleaseDomainHandleNode(list, node);
                return;
            }
            node = *(DomainHandleList.CNode**)node;
        }
    }
}
