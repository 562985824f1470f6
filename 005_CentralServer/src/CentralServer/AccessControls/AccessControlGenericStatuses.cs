/*
 * Defines the status tokens reported for access-control items as shared strings.
 * StatusLocalization keys its title table by these values and adds each one once with
 * Dictionary.Add.
 */
namespace CentralServer.AccessControls
{
	public class AccessControlGenericStatuses
	{
		/// <summary>
		/// All values here must stay distinct: a duplicate would make StatusLocalization's Add
		/// throw when Localizations is first used.
		/// </summary>
		public static readonly string UnknownState = "unknown";
		public static readonly string Offline = "offline";
		public static readonly string NotAvailable = "notAvailable";
		public static readonly string Connected = "connected";
		public static readonly string Disconnected = "disconnected";
		public static readonly string Armed = "armed";
		public static readonly string Trouble = "trouble";
		public static readonly string Alarmed = "alarmed";
		public static readonly string Ready = "ready";
		public static readonly string NotReady = "notReady";
		public static readonly string Activated = "activated";
		public static readonly string Deactivated = "deactivated";
		/// <summary>
		/// Door states use bare words such as "open", unlike the prefixed action tokens. Lookups
		/// match by exact, case-sensitive string.
		/// </summary>
		public static readonly string DoorOpen = "open";
		public static readonly string DoorClosed = "closed";
		public static readonly string DoorLocked = "locked";
		public static readonly string DoorUnlocked = "unlocked";
		public static readonly string DoorForcedOpen = "forcedOpen";
		public static readonly string DoorHeldOpen = "heldOpen";
		public static readonly string ZoneBypassed = "bypassed";
		public static readonly string PartitionFire = "fire";
		public static readonly string PartitionMedic = "medic";
		public static readonly string PartitionPanic = "panic";
		public static readonly string PartitionStay = "stay";
	}
}
