/*
 * Holds report output as a flat list of items, each giving one interval's minimum, maximum, start,
 * end and average values and the interval time, tagged with an integer cookie.
 */
using System;
using System.Collections.Generic;

namespace Quanelin
{
	public class VcaReportResult
	{
		/// <summary>
		/// Mirrors VcaCounters.Value field for field, adding Cookie.
		/// </summary>
		public class Item
		{
			private int interval;

			/// <summary>
			/// Has the same int type and name as VcaReportRequest.Counter.Cookie; nothing in this
			/// class links the two.
			/// </summary>
			private int cookie;

			private int maxValue;

			private int minValue;

			private int startValue;

			private int endValue;

			private double averageValue;

			private DateTime intervalTime;

			public int Interval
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

			public int Cookie
			{
				get
				{
					return cookie;
				}
				set
				{
					cookie = value;
				}
			}

			public int MaxValue
			{
				get
				{
					return maxValue;
				}
				set
				{
					maxValue = value;
				}
			}

			public int MinValue
			{
				get
				{
					return minValue;
				}
				set
				{
					minValue = value;
				}
			}

			public int StartValue
			{
				get
				{
					return startValue;
				}
				set
				{
					startValue = value;
				}
			}

			public int EndValue
			{
				get
				{
					return endValue;
				}
				set
				{
					endValue = value;
				}
			}

			public double AverageValue
			{
				get
				{
					return averageValue;
				}
				set
				{
					averageValue = value;
				}
			}

			public DateTime IntervalTime
			{
				get
				{
					return intervalTime;
				}
				set
				{
					intervalTime = value;
				}
			}
		}

		private List<Item> items;

		public List<Item> Items
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}

		public VcaReportResult()
		{
			// Items starts empty, so a result with no data enumerates as zero items.
			this.Items = new List<Item>();
		}
	}
}
