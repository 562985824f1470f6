/*
 * Event data for external-service search progress on one server, carrying the search results
 * reported with it; the server is fixed at construction.
 */
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public class ExternalServiceSearchProgressChangedEventArgs : ServerEventArgs
	{
		public ExternalServiceSearchProgressChangedEventArgs(Server server, List<ExternalServiceSearchResult> results)
			: base(server)
		{
			Results = results;
		}

		public List<ExternalServiceSearchResult> Results { get; set; }
	}
}
