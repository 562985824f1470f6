using System.Runtime.Serialization;

namespace VELMERIX.Application.Components.DataContracts
{
	/// <summary>
	/// The saved state of a time interval selection, kept inside the contracts of the views that
	/// use one (time-series queries, heatmap reports).
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	public class TimeIntervalSelectionDataContract
	{
	}
}
