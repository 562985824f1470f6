/*
 * The immutable start and end of a device search address range, kept as unchecked strings.
 */
namespace CentralServer
{
	public class NetworkDevicesSearchIpRange
	{
		private string _from;
		private string _to;

		public NetworkDevicesSearchIpRange(string from, string to)
		{
			_from = from;
			_to = to;
		}

		public string From => _from;
		public string To => _to;
	}
}
