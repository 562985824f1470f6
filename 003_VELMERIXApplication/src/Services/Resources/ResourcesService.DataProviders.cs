using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.Resources
{
	public partial class ResourcesService
	{
		/// <summary>
		/// Raised when a server's data providers come or go.
		/// </summary>
		public event EventHandler<DataProvidersChangedEventArgs> DataProvidersChanged;

		/// <summary>
		/// The data providers of the given type of every server.
		/// </summary>
		public List<DataProvider> GetDataProviders(Guid type)
		{
			return Servers.SelectMany(x => x.DataProviders.GetProviders(type)).ToList();
		}

		internal void OnDataProvidersChanged(DataProvidersChangedEventArgs e)
		{
			DataProvidersChanged?.Invoke(this, e);
		}
	}
}
