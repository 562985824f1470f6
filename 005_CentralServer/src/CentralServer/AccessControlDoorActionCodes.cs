/*
 * Door action codes, each tagged with a numeric Display key for its localized label.
 */
using Quanelin.Localization;

namespace CentralServer
{
    public enum AccessControlDoorActionCodes
	{
		[Display(959)]
		Invalid,
		[Display(586)]
		Lock,
		[Display(587)]
		Unlock,
		[Display(588)]
		TempUnlock,
		[Display(642)]
		Lockdown
	}
}
