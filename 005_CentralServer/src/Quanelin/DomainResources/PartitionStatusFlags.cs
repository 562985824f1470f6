/*
 * Partition flag bits; Panic shares 32 with Alarm, so the two cannot be told apart.
 */
using System;

namespace Quanelin.DomainResources
{
	[Flags]
	public enum PartitionStatusFlags
	{
		Unknown = 0,
		Ready = 1,
		Violated = 2,
		Bypassed = 8,
		Armed = 4,
		Trouble = 16,
		Alarm = 32,
		AlarmMemory = 64,
		Fire = 128,
		FireMemory = 256,
		Medic = 512,
		Panic = Alarm
	}
}
