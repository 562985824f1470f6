/*
 * Defines door lock and open states, with Unknown as each enum's zero default.
 */
namespace Quanelin.DomainResources
{
	public enum DoorLockState
	{
		Unknown,
		Locked,
		Unlocked
	}

	public enum DoorOpenState
	{
		Unknown,
		Closed,
		Opened
	}

}
