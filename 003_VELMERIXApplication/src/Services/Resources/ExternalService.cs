using System.Collections.Generic;
using System.Linq;
using CentralServer;
using Quanelin.Serialization.ExternalServices;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// An external service of a server (face or plate recognition ...), with the search criteria
	/// it declares, by name.
	/// </summary>
	public class ExternalService : Resource
	{
		public ExternalService(Server server = null) : base(server)
		{
			Type = ResourceType.ExternalService;
			Criterias = new Dictionary<string, ExternalServiceCriteria>();
		}

		public Dictionary<string, ExternalServiceCriteria> Criterias { get; private set; }

		/// <summary>
		/// The channels the server relates to the service, by identifier.
		/// </summary>
		public Dictionary<int, Channel> Channels => GetChildren<Channel>().ToDictionary(x => x.Identifier);

		/// <summary>
		/// Takes the criteria from the domain resource's search criteria (JSON); a later criterion
		/// of a name replaces an earlier one.
		/// </summary>
		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.ExternalService service)
			{
				SetCriterias(string.IsNullOrEmpty(service.SearchCriteria) ? null : ExternalServiceCriteria.DeserializeCriterias(service.SearchCriteria));
			}
		}

		internal void SetCriterias(IEnumerable<ExternalServiceCriteria> criterias)
		{
			Criterias.Clear();
			foreach (var criteria in criterias ?? new ExternalServiceCriteria[0])
			{
				Criterias[criteria.Name] = criteria;
			}
		}
	}
}
