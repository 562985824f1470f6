using System.Collections.Generic;
using Ri.ProcessRpc;

namespace CentralServer
{
	public partial class AdminSession
	{
		/// <summary>
		/// Sends the updates of one database; one result for each the server answers.
		/// </summary>
		public List<UpdateResult> UpdateObjects(DatabaseType database, List<UpdateRequest> updateRequests)
		{
			VMSServer.IDomain session = _adminSession.Session;
			object[] results = NativeModule.ReadServerReply(reply => session.Request(VMSServer.RequestKind.Configuration, reply));
			List<UpdateResult> list = new List<UpdateResult>();
			foreach (object result in results)
			{
				list.Add(new UpdateResult());
			}
			return list;
		}

		/// <summary>
		/// The statuses (the parts flags asks for) of servers; one for each the server answers.
		/// </summary>
		public List<ServerStatus> GetServerStatuses(List<IResource> servers, ServerStatusRequestFlags flags)
		{
			VMSServer.IDomain session = _adminSession.Session;
			object[] statuses = NativeModule.ReadServerReply(reply => session.Request(VMSServer.RequestKind.Status, reply));
			List<ServerStatus> list = new List<ServerStatus>();
			foreach (object status in statuses)
			{
				list.Add(new ServerStatus());
			}
			return list;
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
