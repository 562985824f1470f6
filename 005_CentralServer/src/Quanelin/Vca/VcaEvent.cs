/*
 * Copies a native VCA event record into a managed object. The implicit pointer conversion creates
 * the object and fills it through FromNative.
 */
using System;
using System.Windows;

namespace Quanelin.Vca
{
	public class VcaEvent
	{
		public DateTime Time { get; set; }

		public string Type { get; set; }

		public string RuleName { get; set; }

		public string Zones { get; set; }

		public string ObjectClasses { get; set; }

		public string Description { get; set; }

		public static unsafe implicit operator VcaEvent(CUdpVcaVideoMetaBase.EventNative* evnt)
		{
			VcaEvent managedEvent = new VcaEvent();
			managedEvent.FromNative(evnt);
			return managedEvent;
		}

		/// <summary>
		/// DateTime.FromOADate throws ArgumentException for a value outside the OLE Automation
		/// range, and in that case no later field is filled.
		/// </summary>
		internal unsafe void FromNative(CUdpVcaVideoMetaBase.EventNative* evnt)
		{
			Time = DateTime.FromOADate(evnt->Time);
			Type = new string(evnt->Type);
			RuleName = new string(evnt->RuleName);
			Zones = new string(evnt->Zones);
			ObjectClasses = new string(evnt->ObjectClasses);
			Description = new string(evnt->Description);
		}
	}
}
