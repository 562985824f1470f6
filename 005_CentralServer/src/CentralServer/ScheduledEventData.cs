/*
 * Keeps schedule times and a repeat interval in managed fields and copies them into a native
 * scheduled-event parameter when GetData is called.
 */
using System;
using System.Collections.Generic;
using NativeLists;

namespace CentralServer
{
	public class ScheduledEventData
	{
		private List<int> times;

		private int repeatTime;

		public List<int> Times
		{
			get
			{
				return times;
			}
			set
			{
				times = value;
			}
		}

		public int RepeatTimeSec
		{
			get
			{
				return repeatTime;
			}
			set
			{
				repeatTime = value;
			}
		}

		public ScheduledEventData()
		{
		}

		/// <summary>
		/// Times must be set before this call. Each entry, duplicates included, is passed to
		/// AppendIdentifier in list order; an empty list appends nothing, and the repeat value is
		/// still written at offset 16.
		/// </summary>
		internal unsafe void GetData(CScheduledEventParameter* p)
		{
			foreach (int time in times)
			{
				Module1.AppendIdentifier((IdentifierCollector*)p, time);
			}
			*(int*)((nint)p + 16) = repeatTime;
		}
	}
}
