namespace VELMERIX.Application.Components
{
	/// <summary>
	/// How a time interval selection gives its interval: the last TimeUnitCount units up to now,
	/// or the exact interval the user entered.
	/// </summary>
	public enum TimeIntervalSelectionMode
	{
		LastX,
		FromToTime
	}
}
