using System.Collections.Generic;
using Ri.ProcessRpc;

namespace CentralServer
{
	public partial class AdminSession
	{
		/// <summary>
		/// Asks the server for the updates of one database; the server stand-in answers no results.
		/// </summary>
		public List<UpdateResult> UpdateObjects(DatabaseType database, List<UpdateRequest> updateRequests)
		{
			VMSServer.IDomain session = _adminSession.Session;
			NativeModule.ReadServerReply(reply => session.Request(VMSServer.RequestKind.Configuration, reply));
			return new List<UpdateResult>();
		}

		/// <summary>
		/// Asks the server for the statuses of servers; the server stand-in answers none.
		/// </summary>
		public List<ServerStatus> GetServerStatuses(List<IResource> servers, ServerStatusRequestFlags flags)
		{
			VMSServer.IDomain session = _adminSession.Session;
			NativeModule.ReadServerReply(reply => session.Request(VMSServer.RequestKind.Status, reply));
			return new List<ServerStatus>();
		}

		/// <summary>
		/// The RPC channel: 1 shared video management, 2 audit journal, 3 access control.
		/// </summary>
		private unsafe IRpcTransport GetRpcTransport(int channel)
		{
			VMSServer.RequestKind kind = channel == 1 ? VMSServer.RequestKind.Video : channel == 2 ? VMSServer.RequestKind.Audit : VMSServer.RequestKind.ControlPanel;
			VMSServer.IRequestSession session = _adminSession.Session.CreateRequestSession(kind);
			return new ProcessRpcManagedTransport((DVRServerCentral.IRpcTransport*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(session));
		}
	}
}
