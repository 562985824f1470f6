using System;
using VELMERIX.Application.Services.LayoutAppearance;

namespace VELMERIX.Application.Views.Generic.SearchCriterias
{
	/// <summary>
	/// A time interval to search in; the place it is used at names it among the time interval
	/// selections (<see cref="TimeIntervalSelectionUsageLocation"/>).
	/// </summary>
	public class IntervalSearchCriteria : SearchCriteria, IDisposable
	{
		private DateTime _since;
		private DateTime _till;

		public IntervalSearchCriteria(TimeIntervalSelectionUsageLocation usageLocation)
		{
			UsageLocation = usageLocation;
			_till = DateTime.Now;
			_since = _till.AddDays(-1);
		}

		public TimeIntervalSelectionUsageLocation UsageLocation { get; private set; }

		public DateTime Since
		{
			get => _since;
			set => SetProperty(ref _since, value);
		}

		public DateTime Till
		{
			get => _till;
			set => SetProperty(ref _till, value);
		}

		public void Dispose()
		{
		}
	}
}
