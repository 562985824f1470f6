/*
 * Describes a VCA query by time range, criteria and flags; the constructor sets RecordLimit to
 * 5000.
 */
using System;
using System.Windows;

namespace Quanelin.Vca
{
	public class VcaProviderRequest
	{
		public VcaProviderRequest()
		{
			RecordLimit = 5000;
		}

		public DateTime Since { get; set; }

		public DateTime Till { get; set; }

		public int RecordLimit { get; set; }

		public object Criteria { get; set; }

		public bool ExactMatch { get; set; }

		public bool LastCounters { get; set; }
	}
}
