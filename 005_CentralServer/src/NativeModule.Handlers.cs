// The connection-status handler list of a stream reader's native wrapper, through the NativeModule
// holder.
using Quanelin;

internal static partial class NativeModule
{
    /// <summary>
    /// Adds handler to the stream reader wrapper's connection-status list;
    /// Module1.AddConnectionStatusHandler does the work.
    /// </summary>
    internal static unsafe void AddConnectionHandler(Srv.ConnectionStatusHandlerList* list, IManagedConnectionStatusHandler handler)
    {
        Module1.AddConnectionStatusHandler(list, handler);
    }

    /// <summary>
    /// Takes handler off the same list through Module1.
    /// </summary>
    internal static unsafe void RemoveConnectionHandler(Srv.ConnectionStatusHandlerList* list, IManagedConnectionStatusHandler handler)
    {
        Module1.RemoveConnectionStatusHandler(list, handler);
    }

    internal static unsafe void ClearConnectionHandlers(Srv.ConnectionStatusHandlerList* list)
    {
        // Module1.RemoveAllConnectionStatusHandlers takes the same list block as a
        // ConnectionStatusNodeList pointer, so the pointer is cast and not converted.
        Module1.RemoveAllConnectionStatusHandlers((ConnectionStatusNodeList*)list);
    }
}
