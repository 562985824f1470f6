using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Makaretu.Dns;
using Newtonsoft.Json;

namespace MdnsDiscovery
{
	/// <summary>
	/// Finds servers and gateways by multicast DNS service discovery, and asks a gateway for the
	/// servers behind it.
	/// </summary>
	public static class ServicesDiscoverer
	{
		public const string VmsServiceType = "_vms._tcp";

		public const string GatewayServiceType = "_vmsgateway._tcp";

		/// <summary>
		/// Queries the local network for both service types and hands each instance found to the
		/// callback, once per instance, until the token is cancelled (the task then ends
		/// cancelled).
		/// </summary>
		public static async Task DiscoverGatewaysAndServersAsync(Func<ServiceData, Task> onServiceDiscovered, CancellationToken token)
		{
			var found = new HashSet<string>();
			using (var mdns = new MulticastService())
			using (var discovery = new ServiceDiscovery(mdns))
			{
				discovery.ServiceInstanceDiscovered += (sender, e) =>
				{
					var data = ServiceData.FromMessage(e.ServiceInstanceName, e.Message);
					if (data == null || token.IsCancellationRequested)
						return;
					lock (found)
					{
						if (!found.Add(e.ServiceInstanceName.ToCanonical().ToString()))
							return;
					}
					onServiceDiscovered(data);
				};

				mdns.Start();
				discovery.QueryServiceInstances(VmsServiceType);
				discovery.QueryServiceInstances(GatewayServiceType);

				await Task.Delay(Timeout.Infinite, token);
			}
		}

		/// <summary>
		/// Reads the service list a gateway serves as JSON at http://address:port/services.
		/// </summary>
		public static async Task<GatewayServices> GetGatewayServices(string address, int port, CancellationToken token)
		{
			var uri = new UriBuilder(Uri.UriSchemeHttp, address, port, "services").Uri;
			using (var client = new HttpClient())
			using (var response = await client.GetAsync(uri, token))
			{
				response.EnsureSuccessStatusCode();
				var json = await response.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<GatewayServices>(json) ?? new GatewayServices();
			}
		}
	}
}
