// The state of a server connection, as its event handler (the server stand-in's session) holds it.
internal partial class Module1
{
    internal static unsafe VMS.ServerConnectionState GetNativeConnectionState(CNativeConnectionEventHandler* handler)
    {
        if (handler == null)
        {
            return VMS.ServerConnectionState.Stopped;
        }
        return (VMS.ServerConnectionState)NativeModule.FromServerPointer<VMSServer.IDomain>(handler).GetState();
    }
}
