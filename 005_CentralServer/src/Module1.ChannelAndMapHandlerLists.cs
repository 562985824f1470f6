using System.Runtime.InteropServices;
using NativeLists;

/// <summary>
/// Adding and removing managed handlers on the handler lists of the native channel and map
/// wrappers, and notifying a map wrapper's handlers. A handler list is a node list (head, tail, count, blocks, free list, block size;
/// nodes of 12 bytes: next, previous, and a GCHandle to the managed handler), as the wrappers'
/// release code walks it. Handlers are notified in the order they were added; removal matches the
/// handler object itself.
/// </summary>
internal partial class Module1
{
    private static unsafe void AddHandlerNode(void* list, object handler)
    {
        byte* header = (byte*)list;
        if (*(int*)(header + 16) == 0)
        {
            uint blockSize = *(uint*)(header + 20);
            CAtlPlex* block = AllocPlex((CAtlPlex**)(header + 12), blockSize, 12u);
            if (block == null)
            {
                AtlThrow(E_OUTOFMEMORY);
            }
            byte* slot = (byte*)block + 8 + (blockSize - 1u) * 12u;
            for (int i = (int)blockSize - 1; i >= 0; i--)
            {
                *(int*)slot = *(int*)(header + 16);
                *(int*)(header + 16) = (int)slot;
                slot -= 12;
            }
        }
        byte* node = (byte*)*(int*)(header + 16);
        *(int*)(header + 16) = *(int*)node;
        *(int*)(node + 8) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(handler));
        *(int*)node = 0;
        *(int*)(node + 4) = *(int*)(header + 4);
        if (*(int*)(header + 4) != 0)
        {
            *(int*)*(int*)(header + 4) = (int)node;
        }
        else
        {
            *(int*)header = (int)node;
        }
        *(int*)(header + 4) = (int)node;
        *(int*)(header + 8) += 1;
    }

    /// <summary>
    /// Unlinks the first node whose handle targets handler, frees the handle and returns the node
    /// to the free list; the last node out also frees the node blocks.
    /// </summary>
    private static unsafe void RemoveHandlerNode(void* list, object handler)
    {
        byte* header = (byte*)list;
        for (byte* node = (byte*)*(int*)header; node != null; node = (byte*)*(int*)node)
        {
            GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(*(int*)(node + 8)));
            if (!ReferenceEquals(handle.Target, handler))
            {
                continue;
            }
            byte* next = (byte*)*(int*)node;
            byte* previous = (byte*)*(int*)(node + 4);
            if (previous != null)
            {
                *(int*)previous = (int)next;
            }
            else
            {
                *(int*)header = (int)next;
            }
            if (next != null)
            {
                *(int*)(next + 4) = (int)previous;
            }
            else
            {
                *(int*)(header + 4) = (int)previous;
            }
            handle.Free();
            *(int*)(node + 8) = 0;
            *(int*)node = *(int*)(header + 16);
            *(int*)(header + 16) = (int)node;
            *(int*)(header + 8) -= 1;
            if (*(int*)(header + 8) == 0)
            {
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
            return;
        }
    }

    internal static unsafe void AddConnectionStatusHandler(Srv.ConnectionStatusHandlerList* list, Quanelin.IManagedConnectionStatusHandler p)
    {
        AddHandlerNode(list, p);
    }

    internal static unsafe void RemoveConnectionStatusHandler(Srv.ConnectionStatusHandlerList* list, Quanelin.IManagedConnectionStatusHandler p)
    {
        RemoveHandlerNode(list, p);
    }

    internal static unsafe void AddChannelCapabilitiesHandler(Srv.ChannelCapabilitiesHandlerList* list, Quanelin.IChannelCapabilitiesChangedHandler p)
    {
        AddHandlerNode(list, p);
    }

    internal static unsafe void RemoveChannelCapabilitiesHandler(Srv.ChannelCapabilitiesHandlerList* list, Quanelin.IChannelCapabilitiesChangedHandler p)
    {
        RemoveHandlerNode(list, p);
    }

    internal static unsafe void AddChannelNotificationsHandler(Srv.ChannelNotificationsHandlerList* list, Quanelin.IChannelNotificationsHandler p)
    {
        AddHandlerNode(list, p);
    }

    internal static unsafe void RemoveChannelNotificationsHandler(Srv.ChannelNotificationsHandlerList* list, Quanelin.IChannelNotificationsHandler p)
    {
        RemoveHandlerNode(list, p);
    }

    internal static unsafe void AddMapStatusHandler(Srv.MapStatusHandlerList* list, Quanelin.IManagedMapStatusHandler p)
    {
        AddHandlerNode(list, p);
    }

    internal static unsafe void RemoveMapStatusHandler(Srv.MapStatusHandlerList* list, Quanelin.IManagedMapStatusHandler p)
    {
        RemoveHandlerNode(list, p);
    }

    /// <summary>The geo position reaches each handler of the map wrapper's list (at 12).</summary>
    internal static unsafe void DispatchGeoPositionUpdated(Srv.CMapStatusHandlerWrapper* wrapper, Quanelin.GeoPositionUpdatingEventArgs args)
    {
        if (wrapper == null)
        {
            return;
        }
        byte* node = (byte*)*(int*)((byte*)wrapper + 12);
        while (node != null)
        {
            byte* next = (byte*)*(int*)node;
            GetMapStatusHandler((MapStatusHandle*)(node + 8)).OnGeoPositionUpdated(args);
            node = next;
        }
    }
}
