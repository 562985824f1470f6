namespace VELMERIX.Application.Components
{
	/// <summary>
	/// The unit of a "last X units" time interval selection.
	/// </summary>
	public enum TimeIntervalSelectionUnit
	{
		Minutes,
		Hours,
		Days
	}
}
