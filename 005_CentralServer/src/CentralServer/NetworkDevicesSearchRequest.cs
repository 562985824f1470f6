/*
 * Gathers the settings of a device search: plain and secure port lists, credentials, address
 * ranges, and two switches for attached and network device search. The lists are created empty and
 * exposed without setters, so callers fill them in place. Both switches start enabled.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class NetworkDevicesSearchRequest
	{
		private List<int> _ports;
		private List<int> _securePorts;
		private List<NetworkDevicesSearchCredential> _credentials;
		private List<NetworkDevicesSearchIpRange> _ipRanges;
		private bool _allowAttachedDevicesSearch;
		private bool _allowNetworkDevicesSearch;

		public NetworkDevicesSearchRequest() 
		{
			_ports = new List<int>();
			_securePorts = new List<int>();
			_credentials = new List<NetworkDevicesSearchCredential>();
			_ipRanges = new List<NetworkDevicesSearchIpRange>();
			_allowAttachedDevicesSearch = true;
			_allowNetworkDevicesSearch = true;
		}

		public bool AllowNetworkDevicesSearch { get => _allowNetworkDevicesSearch; set => _allowNetworkDevicesSearch = value; }
		public bool AllowAttachedDevicesSearch { get => _allowAttachedDevicesSearch; set => _allowAttachedDevicesSearch = value; }
		/// <summary>
		/// This has no setter, so the list instance never changes but its contents can.
		/// </summary>
		public List<int> Ports => _ports;
		public List<int> SecurePorts => _securePorts;
		public List<NetworkDevicesSearchCredential> Credentials => _credentials;
		public List<NetworkDevicesSearchIpRange> IpRanges => _ipRanges;
	}
}
