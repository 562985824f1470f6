using System;
using CentralServer;
using Quanelin.Serialization.ClientWebPages;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A web page that the server's administrator set up for the client to show.
	/// </summary>
	public class ClientWebPage : Resource
	{
		private ClientWebPageConfiguration _configuration = new ClientWebPageConfiguration();

		public ClientWebPage(Server server = null) : base(server)
		{
			Type = ResourceType.ClientWebPage;
		}

		public event EventHandler ConfigurationChanged;

		public ClientWebPageConfiguration Configuration
		{
			get => _configuration;
			set
			{
				if (SetProperty(ref _configuration, value ?? new ClientWebPageConfiguration()))
				{
					ConfigurationChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Takes also the page's configuration, as the server gives it at first and on each change.
		/// </summary>
		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.ClientUnit unit)
			{
				Configuration = ClientWebPageConfiguration.Deserialize(unit.Configuration);
			}
		}
	}
}
