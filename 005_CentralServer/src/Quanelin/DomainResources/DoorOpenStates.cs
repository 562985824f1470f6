/*
 * Door open states with localized display ids; Online, value 5, is the only one without a Display
 * attribute.
 */
namespace Quanelin.DomainResources
{
	public enum DoorOpenStates
	{
		[Quanelin.Localization.Display(415)]
		Unknown,
		[Quanelin.Localization.Display(520)]
		Closed,
		[Quanelin.Localization.Display(521)]
		Opened,
		[Quanelin.Localization.Display(522)]
		Offline,
		[Quanelin.Localization.Display(523)]
		Unavailable,
		Online
	}
}
