using System;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A request sent over a server's connection; RequestCompleted is raised once, later, on the
	/// domain's dispatcher, with what the server answered.
	/// </summary>
	public class ServerAsyncRequest
	{
		public ServerAsyncRequest(Server server)
		{
			Server = server;
		}

		public event EventHandler<ServerAsyncRequestCompletedEventArgs> RequestCompleted;

		public Server Server { get; }

		/// <summary>
		/// A request the connection layer cannot send: traced, and completed without a result.
		/// </summary>
		internal static ServerAsyncRequest Failed(Server server, string request)
		{
			Trace.Write("{0}: {1}", server, "no " + request + " request");
			var serverRequest = new ServerAsyncRequest(server);
			serverRequest.Complete(null);
			return serverRequest;
		}

		internal void Complete(object result)
		{
			Domains.CurrentDomain.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
				RequestCompleted?.Invoke(this, new ServerAsyncRequestCompletedEventArgs(result))));
		}
	}

	public class ServerAsyncRequestCompletedEventArgs : EventArgs
	{
		public ServerAsyncRequestCompletedEventArgs(object result)
		{
			Result = result;
		}

		/// <summary>
		/// What the server answered (the changed domain resource), or null.
		/// </summary>
		public object Result { get; }
	}
}
