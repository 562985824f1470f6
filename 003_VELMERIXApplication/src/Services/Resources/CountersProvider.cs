using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ManagedReports;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	public class CountersReceivedEventArgs : EventArgs
	{
		public CountersReceivedEventArgs(List<Counter> counters)
		{
			Counters = counters;
		}

		public List<Counter> Counters { get; private set; }
	}

	/// <summary>
	/// Asks each server connected at creation for its VCA counters, away from the calling thread,
	/// and hands them all on once through CountersReceived, on the thread that created the provider.
	/// A server that fails to answer is traced and adds no counters.
	/// </summary>
	public class CountersProvider : ContextBoundProvider
	{
		public CountersProvider(ResourcesService resourcesService)
		{
			List<Server> servers = resourcesService.ConnectedServers.ToList();
			Task.Run(() =>
			{
				List<Counter> counters = servers.SelectMany(GetCounters).ToList();
				Raise(() => CountersReceived?.Invoke(this, new CountersReceivedEventArgs(counters)));
			});
		}

		public event EventHandler<CountersReceivedEventArgs> CountersReceived;

		private static IEnumerable<Counter> GetCounters(Server server)
		{
			try
			{
				return server.Domain.GetVcaCounters()
					.Select(counter => new Counter(server) { Title = counter.Name, VcaCounter = counter })
					.ToList();
			}
			catch (Exception exception)
			{
				Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_CountersProvider_GetCounters_Error, server.Title, exception.Message);
				return Enumerable.Empty<Counter>();
			}
		}
	}
}
