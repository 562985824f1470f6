using System.Linq;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The user's saved time-series database queries (local resources).
	/// </summary>
	public partial class ResourcesService
	{
		public BindingCollection<TimeSeriesDatabaseQuery> TimeSeriesDatabaseQueries { get; } = new BindingCollection<TimeSeriesDatabaseQuery>();

		/// <summary>
		/// Stores the query under its identifier, replacing the one saved there; a new query
		/// (identifier -1) gets the next local identifier.
		/// </summary>
		public void SaveTimeSeriesDatabaseQuery(TimeSeriesDatabaseQuery query)
		{
			if (query.Identifier == -1)
			{
				query.Identifier = ++_localResources.LastLocalResourceIdenfier;
			}

			int index = TimeSeriesDatabaseQueries.IndexOf(TimeSeriesDatabaseQueries.Find(x => x.Identifier == query.Identifier));
			if (index < 0)
			{
				TimeSeriesDatabaseQueries.Add(query);
			}
			else
			{
				TimeSeriesDatabaseQueries[index] = query;
			}
			OnPersistentDataChanged();
		}

		public void RemoveTimeSeriesDatabaseQuery(TimeSeriesDatabaseQuery query)
		{
			TimeSeriesDatabaseQueries.Remove(query);
			OnPersistentDataChanged();
		}

		private void LoadTimeSeriesDatabaseQueries(ResourcesServicePersistentDataContract data)
		{
			TimeSeriesDatabaseQueries.Reset(data.TimeSeriesDatabaseQueries.Select(x =>
				new TimeSeriesDatabaseQuery(null) { Identifier = x.Identifier, Title = x.Title, DataContract = x }).ToList());
		}

		/// <summary>
		/// Each query is saved as its criteria under its identifier and title.
		/// </summary>
		private void SaveTimeSeriesDatabaseQueries(ResourcesServicePersistentDataContract data)
		{
			data.TimeSeriesDatabaseQueries = TimeSeriesDatabaseQueries.Select(x =>
			{
				x.DataContract.Identifier = x.Identifier;
				x.DataContract.Title = x.Title;
				return x.DataContract;
			}).ToList();
		}
	}
}
