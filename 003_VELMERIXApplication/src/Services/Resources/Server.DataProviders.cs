using System.Collections.Generic;
using System.Linq;
using Quanelin;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public partial class Server
	{
		private DataProviderCollection _dataProviders;

		/// <summary>
		/// The server's data providers, kept from the domain's resource updates. A provider holds
		/// the resources the updates name for it; the collection is no update filter of the
		/// server, which would hand every provider every resource of the server.
		/// </summary>
		public DataProviderCollection DataProviders
		{
			get
			{
				if (_dataProviders == null)
				{
					_dataProviders = new DataProviderCollection(this);
					_dataProviders.DataProvidersChanged += (sender, e) => _service?.OnDataProvidersChanged(e);
				}
				return _dataProviders;
			}
		}

		/// <summary>
		/// Added and updated providers are both updates; a provider resource is only added or
		/// removed.
		/// </summary>
		private void UpdateDataProviders(DomainResourceUpdatingEventArgs args)
		{
			var providers = args.DataProviders;
			var resources = args.DataProviderResources;
			if (providers == null || resources == null)
			{
				return;
			}

			DataProviders.Update(providers.Added.Concat(providers.Updated).ToList(), providers.Removed, resources.Added, resources.Removed);
		}

		/// <summary>
		/// The connection is gone: its providers are announced removed and a new connection
		/// starts with a new collection (its resources are new objects).
		/// </summary>
		private void ClearDataProviders()
		{
			if (_dataProviders == null)
			{
				return;
			}

			var removed = _dataProviders.Select(x => x.Identifier).ToList();
			_dataProviders.Update(new List<Quanelin.DomainResources.DataProvider>(), removed, new List<DataProviderResource>(), new List<string>());
			_dataProviders = null;
		}
	}
}
