/*
 * Holds time interval selections keyed by integer, serialized under a dated namespace and tagged
 * with a fixed GUID. The dictionary is created both in the constructor and in the OnDeserializing
 * callback, because deserialization bypasses constructors; either way it starts empty rather than
 * null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELMERIX.Application.Components.DataContracts;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Resources.DataContracts
{
	[DataContract(Namespace = "http://schemas.cynotec.example/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{89B9C9F8-DEF5-439A-BBA3-3E97AAA8A866}")]
	public class TimeIntervalSelectionsDataContract
	{
		[DataMember(Order = 0)]
		public Dictionary<int, TimeIntervalSelectionDataContract> TimeIntervalSelections;

		public TimeIntervalSelectionsDataContract()
		{
			Initialize();
		}

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			Initialize();
		}

		private void Initialize()
		{
			TimeIntervalSelections = new Dictionary<int, TimeIntervalSelectionDataContract>();
		}
	}
}
