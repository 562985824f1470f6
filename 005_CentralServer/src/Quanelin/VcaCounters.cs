/*
 * Describes VCA counters and their sampled values: a list of counters, each identified by channel
 * and device counter ids and carrying a display name, colour, visual style, an opaque tag and a
 * list of per-interval values. Each value records an interval, minimum, maximum, start and end
 * readings, an average and the interval's time. No computation happens here; the classes only hold
 * data.
 */
using System;
using System.Collections.Generic;

namespace Quanelin
{
	public class VcaCounters
	{
		/// <summary>
		/// One interval's statistics; AverageValue is a double while the other readings are int, so
		/// it can hold a fractional mean such as 3.5.
		/// </summary>
		public class Value
		{
			private int interval;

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

		public class Counter
		{
			private int channelId;

			private int deviceCounterId;

			private string name;

			private List<Value> values;

			/// <summary>
			/// Tag is an arbitrary object the counter carries but never reads.
			/// </summary>
			private object tag;

			private string color;

			private VcaCounterVisualStyle visualStyle;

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

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			public List<Value> Values
			{
				get
				{
					return values;
				}
				set
				{
					values = value;
				}
			}

			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			public string Color
			{
				get
				{
					return color;
				}
				set
				{
					color = value;
				}
			}

			public VcaCounterVisualStyle VisualStyle
			{
				get
				{
					return visualStyle;
				}
				set
				{
					visualStyle = value;
				}
			}

			/// <summary>
			/// New counters start with an empty value list and the Solid visual style.
			/// </summary>
			public Counter()
				: base()
			{
				this.Values = new List<Value>();
				this.VisualStyle = VcaCounterVisualStyle.Solid;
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
		/// Counters starts empty; the ChannelId and DeviceCounterId of each entry are what
		/// VcaReportRequest.Counter copies when a request counter is built from it.
		/// </summary>
		public VcaCounters()
		{
			this.Counters = new List<Counter>();
		}
	}
}
