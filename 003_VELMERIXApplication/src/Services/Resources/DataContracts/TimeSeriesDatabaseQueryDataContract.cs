/*
 * Serialized form of one saved time-series database query: the server and data provider it
 * targets, a time interval, the resource identifiers involved, request order and mode, and the
 * query root with its version. Initialize runs from the constructor and before deserialization, so
 * members missing from stored data keep their defaults.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELMERIX.Application.Components.DataContracts;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Resources.DataContracts
{
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123"), DataContractIdentifier("{82FB47AE-78E3-43D4-88F0-8B99BC086CD4}")]
	public class TimeSeriesDatabaseQueryDataContract
	{
		[DataMember(Order = 0)]
		public int Identifier;

		[DataMember(Order = 0)]
		public System.Guid ServerIdentifier;

		[DataMember(Order = 0)]
		public string Title;

		[DataMember(Order = 0)]
		public System.Guid DataProviderServerIdentifier;

		[DataMember(Order = 0)]
		public string DataProviderIdentifier;

		[DataMember(Order = 0)]
		public string DataProviderTitle;

		[DataMember(Order = 0)]
		public TimeIntervalSelectionDataContract TimeIntervalSelection;

		/// <summary>
		/// SortedSet keeps resource identifiers unique and ascending, so duplicates in stored data
		/// collapse into one entry.
		/// </summary>
		[DataMember(Order = 0)]
		public SortedSet<int> Resources;

		[DataMember(Order = 0)]
		public int RequestOrder;

		[DataMember(Order = 0)]
		public int RequestMode;

		[DataMember(Order = 0)]
		public int QueryRequestRootVersion;

		[DataMember(Order = 0)]
		public string QueryRequestRoot;

		public TimeSeriesDatabaseQueryDataContract()
		{
			Initialize();
		}

		private void Initialize()
		{
			// Identifier and QueryRequestRootVersion start at -1 rather than 0, while RequestOrder
			// and RequestMode start at 1.
			Identifier = -1;
			ServerIdentifier = System.Guid.Empty;
			Title = string.Empty;
			DataProviderServerIdentifier = System.Guid.Empty;
			DataProviderIdentifier = string.Empty;
			DataProviderTitle = string.Empty;
			TimeIntervalSelection = new TimeIntervalSelectionDataContract();
			Resources = new SortedSet<int>();
			RequestOrder = 1;
			RequestMode = 1;
			QueryRequestRootVersion = -1;
			QueryRequestRoot = string.Empty;
		}

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			Initialize();
		}
	}
}
