using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A button the server's administrator set up for the user; pressing it runs the server's
	/// action behind it.
	/// </summary>
	public partial class UserButton : Resource
	{
		public UserButton(Server server = null) : base(server)
		{
			Type = ResourceType.UserButton;
		}
	}
}
