namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A server of the user's connections connected.
	/// </summary>
	public class ServerConnectedEventArgs : ServerEventArgs
	{
		public ServerConnectedEventArgs(Server server) : base(server)
		{
		}
	}
}
