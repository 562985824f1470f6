/*
 * Defines partition status flags and a snapshot that pairs a Mask of those flags with a Value,
 * plus alert strings and a time.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
	[Flags]
	public enum PartitionStatusFlags
	{
		Unknown = 0,
		Ready = 1,
		Violated = 2,
		Bypassed = 8,
		/// <summary>
		/// Armed is 4 and Bypassed is 8, so the bits do not follow declaration order.
		/// </summary>
		Armed = 4,
		Trouble = 16,
		Alarm = 32,
		AlarmMemory = 64,
		Fire = 128,
		FireMemory = 256,
		Medic = 512,
		/// <summary>
		/// Panic is an alias of Alarm (32), so setting either one also sets the other.
		/// </summary>
		Panic = Alarm
	}
	public class PartitionStatus
	{
		private int _partitionId;
		private PartitionStatusFlags _mask;
		private PartitionStatusFlags _value;
		private List<string> _alerts;
		private DateTime _time;
		public int PartitionId
		{
			get => _partitionId;
			set => _partitionId = value;
		}
		public PartitionStatusFlags Mask
		{
			get => _mask;
			set => _mask = value;
		}
		public PartitionStatusFlags Value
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
