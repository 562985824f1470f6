using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The external services of one type on a server (all its plate recognition services ...).
	/// </summary>
	public class ExternalServiceGroup : Resource
	{
		private ExternalServiceCapabilities _capabilities;

		public ExternalServiceGroup(Server server = null) : base(server)
		{
			Type = ResourceType.ExternalServiceGroup;
			Services = new BindingCollection<ExternalService>();
			Services.CollectionChanged += (sender, e) => CriteriasUpdated?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler CriteriasUpdated;

		public event EventHandler CapabilitiesUpdated;

		/// <summary>
		/// The type of the services (Quanelin.DomainResources.ExternalServiceGroup.ExternalServiceType).
		/// </summary>
		public Guid GroupType { get; private set; }

		public BindingCollection<ExternalService> Services { get; private set; }

		/// <summary>
		/// The channels of the group's services, each once.
		/// </summary>
		public IEnumerable<Channel> Channels => Services.SelectMany(x => x.Channels.Values).Distinct();

		public ExternalServiceCapabilities Capabilities
		{
			get => _capabilities;
			set
			{
				if (SetProperty(ref _capabilities, value))
				{
					CapabilitiesUpdated?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.ExternalServiceGroup group)
			{
				GroupType = Guid.TryParse(group.ExternalServiceType, out var groupType) ? groupType : Guid.Empty;
			}
		}
	}
}
