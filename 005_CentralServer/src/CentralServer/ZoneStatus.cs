/*
 * Defines zone status flags, which are the partition bits without the memory, fire and medic bits,
 * and a zone snapshot with Mask, Value, alerts and time.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
	[Flags]
	public enum ZoneStatusFlags
	{
		Unknown = 0,
		Ready = 1,
		Violated = 2,
		Bypassed = 8,
		/// <summary>
		/// Bits combine; for example, Ready | Armed is 5.
		/// </summary>
		Armed = 4,
		Trouble = 16,
		Alarm = 32
	}
	public class ZoneStatus
	{
		private int _zoneId;
		private ZoneStatusFlags _mask;
		private ZoneStatusFlags _value;
		private List<string> _alerts;
		private DateTime _time;
		public int ZoneId
		{
			get => _zoneId;
			set => _zoneId = value;
		}
		public ZoneStatusFlags Mask
		{
			get => _mask;
			set => _mask = value;
		}
		public ZoneStatusFlags Value
		{
			get => _value;
			set => _value = value;
		}
		public List<string> Alerts
		{
			get => _alerts;
			set => _alerts = value;
		}
		public DateTime Time
		{
			get => _time;
			set => _time = value;
		}
	}
}
