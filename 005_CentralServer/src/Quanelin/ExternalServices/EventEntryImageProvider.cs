/*
 * Keeps a Domain and a service identifier, both given once to the constructor and stored
 * unchanged.
 */
using System.Windows;
using Srv;
using Quanelin.Export;


namespace Quanelin.ExternalServices
{
	public class EventEntryImageProvider
	{
		Domain _domain;
		int _serviceIdentifier;

		public EventEntryImageProvider(Domain domain, int serviceIdentifier)
		{
			_domain = domain;
			_serviceIdentifier = serviceIdentifier;
		}
	}
}
