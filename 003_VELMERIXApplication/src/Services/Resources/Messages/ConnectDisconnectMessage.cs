namespace VELMERIX.Application.Services.Resources.Messages
{
	/// <summary>
	/// Sent through the default messenger when a server connects or disconnects, so views that
	/// hold results of a server's requests can drop them.
	/// </summary>
	public class ConnectDisconnectMessage
	{
		public enum ActionType
		{
			Connect,
			Disconnect
		}

		public ConnectDisconnectMessage(Server server, ActionType action)
		{
			Server = server;
			Action = action;
		}

		public Server Server { get; }

		public ActionType Action { get; }
	}
}
