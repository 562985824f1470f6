/*
 * Carries a result code, a completion flag and three lists. The constructor creates each list
 * empty, so none is null until it is reassigned.
 */
using System.Collections.Generic;
using System.Windows;

namespace Quanelin.Vca
{
	public class VcaProviderResponse
	{

		public VcaProviderResponse()
		{
			Objects = new List<VcaObject>();
			Counters = new List<VcaCounter>();
			Events = new List<VcaEvent>();
		}

		public int Result { get; set; }

		public bool IsCompleted { get; set; }

		public List<VcaObject> Objects { get; set; }

		public List<VcaCounter> Counters { get; set; }

		public List<VcaEvent> Events { get; set; }
	}
}
