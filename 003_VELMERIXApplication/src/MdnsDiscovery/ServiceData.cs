using System.Linq;
using Makaretu.Dns;

namespace MdnsDiscovery
{
	/// <summary>
	/// One service instance found on the network: its instance name, service type
	/// ("_vms._tcp"), port and the addresses its host answered with.
	/// </summary>
	public class ServiceData
	{
		public string Name { get; set; }

		public string Type { get; set; }

		public int Port { get; set; }

		public string[] Addresses { get; set; }

		/// <summary>
		/// Reads the instance from an mDNS answer: the first label of the instance name is the
		/// name and the next two the type; the SRV record of the instance gives the port and the
		/// host, whose A and AAAA records give the addresses (IPv4 first). Null when the answer
		/// holds no SRV record of the instance.
		/// </summary>
		public static ServiceData FromMessage(DomainName instanceName, Message message)
		{
			var records = message.Answers.Concat(message.AdditionalRecords).ToList();
			var service = records.OfType<SRVRecord>().FirstOrDefault(x => x.Name == instanceName);
			if (service == null || instanceName.Labels.Count < 3)
				return null;

			var addresses = records.OfType<AddressRecord>()
				.Where(x => x.Name == service.Target)
				.OrderBy(x => x.Type == DnsType.AAAA)
				.Select(x => x.Address.ToString())
				.Distinct()
				.ToArray();

			return new ServiceData
			{
				Name = instanceName.Labels[0],
				Type = instanceName.Labels[1] + "." + instanceName.Labels[2],
				Port = service.Port,
				Addresses = addresses
			};
		}
	}
}
