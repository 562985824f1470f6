using CentralServer;
using VELMERIX.Application.Services.Resources.DataContracts;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The user's saved time-series database query: its title and the criteria of the query view.
	/// A query made here is new (identifier -1, as in its data contract) until it is saved.
	/// </summary>
	public class TimeSeriesDatabaseQuery : Resource
	{
		public TimeSeriesDatabaseQuery(Server server) : base(server)
		{
			Type = ResourceType.TimeSeriesDatabaseQuery;
			IsLocal = server == null;
			Identifier = -1;
		}

		public TimeSeriesDatabaseQueryDataContract DataContract { get; set; }
	}
}
