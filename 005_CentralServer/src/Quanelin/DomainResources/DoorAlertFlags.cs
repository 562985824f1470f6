/*
 * Door alert bit flags, with the same values as CentralServer.DoorAlertFlags.
 */
using System;

namespace Quanelin.DomainResources
{
	[Flags]
	public enum DoorAlertFlags
	{
		None = 0,
		ForcedOpen = 1,
		ForcedOpenMasked = 2,
		HeldOpen = 4,
		HeldOpenMasked = 8
	}
}
