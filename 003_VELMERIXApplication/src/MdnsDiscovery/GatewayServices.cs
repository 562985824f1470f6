using System.Collections.Generic;

namespace MdnsDiscovery
{
	/// <summary>
	/// The services a gateway lists for the network behind it.
	/// </summary>
	public class GatewayServices
	{
		public List<GatewayService> Services { get; set; } = new List<GatewayService>();
	}

	/// <summary>
	/// One service behind a gateway. An empty host means the gateway's own address.
	/// </summary>
	public class GatewayService
	{
		public string ServiceName { get; set; }

		public string Type { get; set; }

		public string Host { get; set; }

		public int Port { get; set; }
	}
}
