using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Ri.ProcessRpc;
using VMS.Shared;

namespace CentralServer
{
	/// <summary>
	/// Represents administration session with CentralServer server
	/// </summary>
	public partial class AdminSession : IDisposable
	{
		/// <summary>
		/// Guards InternalDispose so the handle is released only once.
		/// </summary>
		private bool m_bDisposed;
		private DisposeHelper.AdminSessionHandle _adminSession;
		/// <summary>
		/// Maps each capability to the version the server reports; a missing key means no support.
		/// </summary>
		private Dictionary<AdminSession.ServerCapability, int> _serverCaps;

		/// <summary>
		/// Supported capabilities of the server
		/// </summary>
		public enum ServerCapability
		{
			OpenVca,
			CloudNotification
		}

		internal AdminSession(DisposeHelper.AdminSessionHandle adminSession, Dictionary<AdminSession.ServerCapability, int> caps)
		{
			this.m_bDisposed = false;
			this._adminSession = adminSession;
			this._serverCaps = caps;
		}
		
		/// <summary>
		/// Idempotent; it also tolerates a null handle and still marks the session disposed.
		/// </summary>
		internal void InternalDispose()
		{
			if (!this.m_bDisposed)
			{
				DisposeHelper.AdminSessionHandle adminSession = this._adminSession;
				if (adminSession != null)
				{
					((DisposeHelper.IInternalDispose)adminSession).InternalDispose();
				}
				this.m_bDisposed = true;
			}
		}

		/// <summary>
		/// Gets supported capabilities of the server
		/// </summary>
		public Dictionary<AdminSession.ServerCapability, int> GetServerCapabilityVersions()
		{
			// Returns the same dictionary instance, not a copy.
			return this._serverCaps;
		}

		/// <summary>
		/// Updates configuration database objects
		/// </summary>
		public List<UpdateResult> UpdateObjects(List<UpdateRequest> updateRequests)
		{
			return this.UpdateObjects(DatabaseType.Configuration, updateRequests);
		}
		
		/// <summary>
		/// Updates single object
		/// </summary>
		public UpdateResult UpdateObjects(UpdateRequest updateRequest)
		{
			List<UpdateRequest> list = new List<UpdateRequest>();
			list.Add(updateRequest);
			List<UpdateResult> list2 = this.UpdateObjects(DatabaseType.Configuration, list);
			UpdateResult result = null;
			if (list2 != null && list2.Count > 0)
			{
				result = list2[0];
			}
			return result;
		}
		
		public List<ServerStatus> GetServerStatuses(List<IResource> servers)
		{
			return this.GetServerStatuses(servers, ServerStatusRequestFlags.All);
		}

		/// <summary>
		/// Gets shared video management RPC channel
		/// </summary>
		public IRpcTransport GetSharedVideoManagementRpcTransport()
		{
			// The channel numbers are 1 for video management, 2 for the audit journal and 3 for
			// access control.
			return this.GetRpcTransport(1);
		}

		/// <summary>
		/// Gets audit journal RPC channel
		/// </summary>
		public IRpcTransport GetAuditJournalRpcTransport()
		{
			return this.GetRpcTransport(2);
		}
		
		/// <summary>
		/// Gets access control system RPC channel
		/// </summary>
		public IRpcTransport GetControlPanelAdminRpcTransport()
		{
			return this.GetRpcTransport(3);
		}

		/// <summary>
		/// Without a finalizer, the handle is released only by an explicit Dispose.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.InternalDispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
