namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The resources of a server changed: added, removed, renamed or related anew.
	/// </summary>
	public class ServerResourceUpdatedEventArgs : ServerEventArgs
	{
		public ServerResourceUpdatedEventArgs(Server server) : base(server)
		{
		}
	}
}
