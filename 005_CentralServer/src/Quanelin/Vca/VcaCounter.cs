/*
 * Copies a native VCA counter record into a managed object and turns its OLE Automation date into
 * a DateTime. The implicit operator lets a native pointer be assigned directly.
 */
using System;
using System.Windows;

namespace Quanelin.Vca
{
	public class VcaCounter
	{
		public DateTime Time { get; set; }

		public string Name { get; set; }

		public int Value { get; set; }

		public static unsafe implicit operator VcaCounter(CUdpVcaVideoMetaBase.CounterNative *counter)
		{
			VcaCounter managedCounter = new VcaCounter();
			managedCounter.FromNative(counter);
			return managedCounter;
		}

		internal unsafe void FromNative(CUdpVcaVideoMetaBase.CounterNative *counter)
		{
			Time = DateTime.FromOADate(counter->Time);
			Name = new string(counter->Name);
			Value = counter->Value;
		}
	}
}
