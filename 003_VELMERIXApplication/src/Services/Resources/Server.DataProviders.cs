using System.Linq;
using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	public partial class Server
	{
		private DataProviderCollection _dataProviders;

		/// <summary>
		/// The server's data providers, kept from the domain's resource updates; each hands on
		/// the resource changes of the server to its resource tree.
		/// </summary>
		public DataProviderCollection DataProviders
		{
			get
			{
				if (_dataProviders == null)
				{
					_dataProviders = new DataProviderCollection(this);
					AddUpdateResourceFilter(_dataProviders, null, true);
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
	}
}
