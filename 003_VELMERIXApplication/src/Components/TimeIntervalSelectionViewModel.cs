using System;
using VELMERIX.Application.Components.DataContracts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Components
{
	/// <summary>
	/// Chooses a time interval to search in: the last TimeUnitCount units up to now (LastX), or
	/// the exact interval (FromToTime). Times are UTC.
	/// </summary>
	public class TimeIntervalSelectionViewModel : ViewModel
	{
		private TimeIntervalSelectionMode _mode = TimeIntervalSelectionMode.LastX;
		private TimeIntervalSelectionUnit _timeUnit = TimeIntervalSelectionUnit.Hours;
		private int _timeUnitCount = 1;
		private TimeInterval _exactTimeInterval;

		public TimeIntervalSelectionViewModel()
		{
			var now = DateTime.UtcNow;
			_exactTimeInterval = new TimeInterval(now.AddDays(-1), now);
		}

		public TimeIntervalSelectionMode Mode
		{
			get => _mode;
			set => SetProperty(ref _mode, value);
		}

		public TimeIntervalSelectionUnit TimeUnit
		{
			get => _timeUnit;
			set => SetProperty(ref _timeUnit, value);
		}

		public int TimeUnitCount
		{
			get => _timeUnitCount;
			set => SetProperty(ref _timeUnitCount, value);
		}

		public TimeInterval ExactTimeInterval
		{
			get => _exactTimeInterval;
			set => SetProperty(ref _exactTimeInterval, value);
		}

		/// <summary>
		/// In LastX mode the interval ends now, e.g. 10 hours gives now - 10 h .. now.
		/// </summary>
		public TimeInterval GetInterval()
		{
			if (Mode == TimeIntervalSelectionMode.FromToTime)
				return ExactTimeInterval;

			return GetLastInterval(DateTime.UtcNow);
		}

		private TimeInterval GetLastInterval(DateTime now)
		{
			TimeSpan unit;
			switch (TimeUnit)
			{
				case TimeIntervalSelectionUnit.Minutes:
					unit = TimeSpan.FromMinutes(1);
					break;
				case TimeIntervalSelectionUnit.Hours:
					unit = TimeSpan.FromHours(1);
					break;
				default:
					unit = TimeSpan.FromDays(1);
					break;
			}

			return new TimeInterval(now - TimeSpan.FromTicks(unit.Ticks * TimeUnitCount), now);
		}

		public TimeIntervalSelectionDataContract GetPersistentData()
		{
			return new TimeIntervalSelectionDataContract
			{
				Mode = (int)Mode,
				TimeUnit = (int)TimeUnit,
				TimeUnitCount = TimeUnitCount,
				FirstTime = ExactTimeInterval.FirstTime,
				LastTime = ExactTimeInterval.LastTime
			};
		}

		/// <summary>
		/// Unknown stored mode or unit values and a count below one keep the current ones; a missing
		/// contract changes nothing.
		/// </summary>
		public void SetPersistentData(TimeIntervalSelectionDataContract contract)
		{
			if (contract == null)
				return;

			Mode = contract.Mode.TryCast(Mode);
			TimeUnit = contract.TimeUnit.TryCast(TimeUnit);
			if (contract.TimeUnitCount > 0)
				TimeUnitCount = contract.TimeUnitCount;
			ExactTimeInterval = new TimeInterval(contract.FirstTime, contract.LastTime);
		}
	}
}
