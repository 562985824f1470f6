/*
 * Zone flag bits, equal in value to the first seven partition flags.
 */
using System;

namespace Quanelin.DomainResources
{
	[Flags]
	public enum ZoneStatusFlags
	{
		Unknown = 0,
		Ready = 1,
		Violated = 2,
		Bypassed = 8,
		Armed = 4,
		Trouble = 16,
		Alarm = 32
	}
}
