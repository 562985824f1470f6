/*
 * Defines report request parameters: a base class with the date range, first day of week, grouping
 * interval, a time-of-day window and a set of week days, and a request class that adds a list of
 * counters to report on. Each request counter carries a cookie plus channel and device counter ids
 * and can be built from a VcaCounters.Counter. A copy constructor duplicates a whole request.
 */
using System;
using System.Collections.Generic;

namespace Quanelin
{
	public class VcaReportRequestBase
	{
		private DateTime from;

		private DateTime to;

		private DayOfWeek firstDayOfWeek;

		private ReportGroupingInterval interval;

		private TimeSpan fromTime;

		private TimeSpan toTime;

		/// <summary>
		/// A HashSet, so adding the same day twice keeps one entry.
		/// </summary>
		private HashSet<DayOfWeek> weekDays;

		public DateTime From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		public DateTime To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
			}
		}

		public DayOfWeek FirstDayOfWeek
		{
			get
			{
				return firstDayOfWeek;
			}
			set
			{
				firstDayOfWeek = value;
			}
		}

		public ReportGroupingInterval Interval
		{
			get
			{
				return interval;
			}
			set
			{
				interval = value;
			}
		}

		public TimeSpan FromTime
		{
			get
			{
				return fromTime;
			}
			set
			{
				fromTime = value;
			}
		}

		public TimeSpan ToTime
		{
			get
			{
				return toTime;
			}
			set
			{
				toTime = value;
			}
		}

		public HashSet<DayOfWeek> WeekDays
		{
			get
			{
				return weekDays;
			}
			set
			{
				weekDays = value;
			}
		}

		public VcaReportRequestBase()
		{
			this.WeekDays = new HashSet<DayOfWeek>();
		}
	}
	public class VcaReportRequest : VcaReportRequestBase
	{
		public class Counter
		{
			private int requestId;

			private int channelId;

			private int deviceCounterId;

			/// <summary>
			/// Cookie is backed by the requestId field, which the copy constructor reads directly.
			/// </summary>
			public int Cookie
			{
				get
				{
					return requestId;
				}
				set
				{
					requestId = value;
				}
			}

			public int ChannelId
			{
				get
				{
					return channelId;
				}
				set
				{
					channelId = value;
				}
			}

			public int DeviceCounterId
			{
				get
				{
					return deviceCounterId;
				}
				set
				{
					deviceCounterId = value;
				}
			}

			public Counter(Counter counter)
			{
				requestId = counter.requestId;
				channelId = counter.channelId;
				deviceCounterId = counter.deviceCounterId;
			}

			/// <summary>
			/// Only the two ids are taken from the VCA counter; its name, values and style are not
			/// carried over.
			/// </summary>
			public Counter(int cookie, VcaCounters.Counter counter)
			{
				this.Cookie = cookie;
				this.ChannelId = counter.ChannelId;
				this.DeviceCounterId = counter.DeviceCounterId;
			}
		}

		private List<Counter> counters;

		public List<Counter> Counters
		{
			get
			{
				return counters;
			}
			set
			{
				counters = value;
			}
		}

		/// <summary>
		/// The counter list and WeekDays set are rebuilt, so editing the copy leaves the source
		/// untouched; dates and times are value types and copy by assignment. A null counter list
		/// on the source throws NullReferenceException in the loop.
		/// </summary>
		public VcaReportRequest(VcaReportRequest request)
		{
			DateTime from = request.From;
			base.From = from;
			DateTime to = request.To;
			base.To = to;
			base.FirstDayOfWeek = request.FirstDayOfWeek;
			base.Interval = request.Interval;
			counters = new List<Counter>();
			foreach (Counter counter in request.counters)
			{
				counters.Add(new Counter(counter));
			}
			TimeSpan fromTime = request.FromTime;
			base.FromTime = fromTime;
			TimeSpan toTime = request.ToTime;
			base.ToTime = toTime;
			base.WeekDays = new HashSet<DayOfWeek>(request.WeekDays);
		}

		public VcaReportRequest()
		{
			this.Counters = new List<Counter>();
		}
	}
}
