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

		/// <summary>
		/// The panel's layout (the JSON of ControlPanel.Common's ControlPanelSettings).
		/// </summary>
		public string UiData { get; private set; }

		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.ControlPanel controlPanel)
			{
				UiData = controlPanel.UiData;
			}
		}
	}
}
