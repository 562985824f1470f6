using System;
using System.Runtime.Serialization;

namespace VELMERIX.Application.Components.DataContracts
{
	/// <summary>
	/// The saved state of a time interval selection (kept with saved time-series queries and
	/// time interval selections); the selection component fills it.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	public class TimeIntervalSelectionDataContract
	{
		[DataMember(Order = 0)]
		public int Mode;

		[DataMember(Order = 0)]
		public int TimeUnit;

		[DataMember(Order = 0)]
		public int TimeUnitCount;

		[DataMember(Order = 0)]
		public DateTime FirstTime;

		[DataMember(Order = 0)]
		public DateTime LastTime;
	}
}
