using System;
using VMS.Shared;

namespace CentralServer.ServerConnection
{
	public partial class Connection
	{
		public unsafe Connection()
		{
			_events = new ConnectionImplEvents(this);
			_impl = new ConnectionImplHandle(NativeModule.CreateConnectionImpl(_events));
			_nativeServerStatistic = new ServerStatisticHandle();
		}

		/// <summary>
		/// The connection is authorized; modules holds the session's parts until it ends.
		/// </summary>
		protected virtual void OnConnected(Modules modules)
		{
		}

		/// <summary>
		/// The connection ended or was refused; result is the server's code (a failure code for a
		/// refusal).
		/// </summary>
		protected virtual void OnDisconnected(int result)
		{
		}

		/// <summary>
		/// A live connection is aborted before the handles go.
		/// </summary>
		private void DisposeCore()
		{
			Abort();
		}
	}
}
