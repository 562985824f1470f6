namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A connected server of the user's connections disconnected.
	/// </summary>
	public class ServerDisconnectedEventArgs : ServerEventArgs
	{
		public ServerDisconnectedEventArgs(Server server) : base(server)
		{
		}
	}
}
