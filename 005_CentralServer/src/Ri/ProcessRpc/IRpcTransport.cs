namespace Ri.ProcessRpc
{
    /// <summary>
    /// A managed RPC channel to the server, as AdminSession hands it out
    /// (ProcessRpcManagedTransport over the native DVRServerCentral.IRpcTransport).
    /// </summary>
    public interface IRpcTransport
    {
    }
}
