using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A control panel of a server (tiles of its IoT and controller items), shown in a viewport
	/// through the server's connection (Quanelin.Domain.CreateControlPanel).
	/// </summary>
	public class ControlPanel : Resource
	{
		public ControlPanel(Server server = null) : base(server)
		{
			Type = ResourceType.ControlPanel;
		}
	}
}
