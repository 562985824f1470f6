namespace CentralServer.Audit
{
	/// <summary>
	/// The server's audit journal of one session, over the session's audit RPC channel; disposed
	/// with the session.
	/// </summary>
	public class AuditJournal
	{
		private ProcessRpcManagedTransport _transport;

		internal AuditJournal(ProcessRpcManagedTransport transport)
		{
			_transport = transport;
		}

		internal void InternalDispose()
		{
			_transport?.Dispose();
			_transport = null;
		}
	}
}
