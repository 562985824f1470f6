/*
 * Action categories with Display keys; None is 0 and takes the two-argument Display(0, 0) instead
 * of a single key.
 */
using Quanelin.Localization;

namespace CentralServer
{
    public enum ActionCategory
	{
		[Display(0, 0)]
		None,
		[Display(653)]
		ChannelRelated,
		[Display(654)]
		Recording,
		[Display(655)]
		Logging,
		[Display(656)]
		Notifications,
		[Display(657)]
		ClientRelated,
		[Display(658)]
		AccessControl,
		[Display(659)]
		Bolid
	}
}
