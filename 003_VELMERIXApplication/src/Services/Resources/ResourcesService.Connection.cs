namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Connecting and disconnecting the user's servers through Quanelin.Domain (Server.Connection.cs).
	/// </summary>
	public partial class ResourcesService
	{
		partial void ConnectServer(Server server)
		{
			server.Open(this);
		}

		partial void DisconnectServer(Server server)
		{
			server.Close();
		}
	}
}
