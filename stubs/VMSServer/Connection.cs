// Stand-in for the product's server: one client connection to it. Connect refuses a host the
// server does not answer to and a user or password it does not hold; otherwise the connection
// stays up until Disconnect or Abort. Every state change reaches the client's handler.
namespace VMSServer
{
	/// <summary>Numbered as the client's ServerConnectionState.</summary>
	public enum ConnectionState
	{
		Stopped = 0,
		Connecting = 1,
		Connected = 2,
		Authorized = 3,
		Disconnected = 4
	}

	public interface IConnectionHandler
	{
		void OnConnecting();

		void OnConnected();

		void OnDisconnecting(int result);

		void OnDisconnected(int result);

		void OnKeepAlive();

		/// <summary>A video wall command for a screen the connection subscribed to (a record of its fields).</summary>
		void OnVideoWallCommand(object[] command);

		/// <summary>A layout of the server was deleted.</summary>
		void OnLayoutRemoved(int layoutId);
	}

	public sealed class Connection
	{
		private readonly IConnectionHandler _handler;

		public Connection(IConnectionHandler handler)
		{
			_handler = handler;
		}

		public string Host { get; set; }

		public string User { get; set; }

		public string Password { get; set; }

		public bool AutoReconnect { get; set; }

		public ConnectionState State { get; private set; }

		/// <summary>The server while the connection is up, else null.</summary>
		public Server Server { get; private set; }

		/// <summary>OK, or the code of the refusal (also handed to OnDisconnected).</summary>
		public int Connect()
		{
			if (State == ConnectionState.Authorized)
				return ResultCodes.OK;
			State = ConnectionState.Connecting;
			_handler?.OnConnecting();
			Server server = Server.Find(Host);
			int result = server == null ? ResultCodes.HostNotFound : server.Authorize(User, Password);
			if (result < 0)
			{
				State = ConnectionState.Disconnected;
				_handler?.OnDisconnected(result);
				return result;
			}
			Server = server;
			lock (server.Connections)
				server.Connections.Add(this);
			State = ConnectionState.Authorized;
			_handler?.OnConnected();
			return ResultCodes.OK;
		}

		public void Disconnect()
		{
			Stop(ResultCodes.ConnectionStopped);
		}

		public void Abort()
		{
			Stop(ResultCodes.Aborted);
		}

		/// <summary>Keeps the connection: the client hears its keep-alive while it is up.</summary>
		public void ForceKeepAlive()
		{
			if (State == ConnectionState.Authorized)
				_handler?.OnKeepAlive();
		}

		/// <summary>The client hears a video wall command while the connection is up.</summary>
		internal void Hear(object[] command)
		{
			if (State == ConnectionState.Authorized)
				_handler?.OnVideoWallCommand(command);
		}

		/// <summary>The client hears that a layout was deleted while the connection is up.</summary>
		internal void HearLayoutRemoved(int layoutId)
		{
			if (State == ConnectionState.Authorized)
				_handler?.OnLayoutRemoved(layoutId);
		}

		private void Stop(int result)
		{
			if (State != ConnectionState.Authorized)
				return;
			_handler?.OnDisconnecting(result);
			lock (Server.Connections)
				Server.Connections.Remove(this);
			Server = null;
			State = ConnectionState.Disconnected;
			_handler?.OnDisconnected(result);
		}
	}
}
