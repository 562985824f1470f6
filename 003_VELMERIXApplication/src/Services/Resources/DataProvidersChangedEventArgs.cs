/*
 * Event data for a change to a data provider collection: the source collection plus the providers
 * added and removed, both lists starting empty.
 */
using System;
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources
{
	public class DataProvidersChangedEventArgs : EventArgs
	{
		public DataProviderCollection Source { get; set; }
		public List<DataProvider> Added { get; set; } = new List<DataProvider>();
		public List<DataProvider> Removed { get; set; } = new List<DataProvider>();
	}
}
