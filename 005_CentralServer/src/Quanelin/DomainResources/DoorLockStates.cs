/*
 * Door lock states; each Display attribute attaches a localized text id.
 */
namespace Quanelin.DomainResources
{
	public enum DoorLockStates
	{
		[Quanelin.Localization.Display(415)]
		Unknown,
		[Quanelin.Localization.Display(518)]
		Locked,
		[Quanelin.Localization.Display(519)]
		Unlocked
	}
}
