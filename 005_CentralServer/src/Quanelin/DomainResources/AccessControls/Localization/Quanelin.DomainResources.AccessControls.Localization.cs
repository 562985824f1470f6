/*
 * Looks up display titles for access-control status and action tokens. Each token maps to an
 * integer string identifier in one of two tables. Both tables are built once, in static fields of
 * Localizations, when that class is first used. The two public methods pass a token and a default
 * title to the matching table's GetString.
 */
using System.Collections.Generic;
using System.Text;
using CentralServer.AccessControls;

// ReSharper disable once CheckNamespace
namespace Quanelin.DomainResources.AccessControls.Localization
{
	public class AccessControlsLocalization
	{
		public static string GetStatusTitle(string token, string @default)
		{
			// Statuses and actions sit in separate tables, so a token matches only through its own
			// method. For example, "stay" is found only as a status and "partition_stay" only as
			// an action.
			return Localizations.Statues.GetString(token, @default);
		}

		public static string GetActionTitle(string token, string @default)
		{
			return Localizations.Actions.GetString(token, @default);
		}
	}

	partial class LocalizationBase
	{
		/// <summary>
		/// Each localization instance has its own table. Keys use the default ordinal,
		/// case-sensitive string comparison, so "Armed" does not match "armed".
		/// </summary>
		protected Dictionary<string, int> Strings = new Dictionary<string, int>();
	}

	class StatusLocalization : LocalizationBase
	{
		public StatusLocalization()
		{
			// Status identifiers run from 983 to 1005, and action identifiers continue from 1006.
			// For example, "armed" maps to 988.
			Strings.Add(AccessControlGenericStatuses.UnknownState, 983);
			Strings.Add(AccessControlGenericStatuses.Offline, 984);
			Strings.Add(AccessControlGenericStatuses.NotAvailable, 985);
			Strings.Add(AccessControlGenericStatuses.Connected, 986);
			Strings.Add(AccessControlGenericStatuses.Disconnected, 987);
			Strings.Add(AccessControlGenericStatuses.Armed, 988);
			Strings.Add(AccessControlGenericStatuses.Trouble, 989);
			Strings.Add(AccessControlGenericStatuses.Alarmed, 990);
			Strings.Add(AccessControlGenericStatuses.Ready, 991);
			Strings.Add(AccessControlGenericStatuses.NotReady, 992);
			Strings.Add(AccessControlGenericStatuses.Activated, 993);
			Strings.Add(AccessControlGenericStatuses.Deactivated, 994);
			Strings.Add(AccessControlGenericStatuses.DoorOpen, 995);
			Strings.Add(AccessControlGenericStatuses.DoorClosed, 996);
			Strings.Add(AccessControlGenericStatuses.DoorLocked, 997);
			Strings.Add(AccessControlGenericStatuses.DoorUnlocked, 998);
			Strings.Add(AccessControlGenericStatuses.DoorForcedOpen, 999);
			Strings.Add(AccessControlGenericStatuses.DoorHeldOpen, 1000);
			Strings.Add(AccessControlGenericStatuses.ZoneBypassed, 1001);
			Strings.Add(AccessControlGenericStatuses.PartitionFire, 1002);
			Strings.Add(AccessControlGenericStatuses.PartitionMedic, 1003);
			Strings.Add(AccessControlGenericStatuses.PartitionPanic, 1004);
			Strings.Add(AccessControlGenericStatuses.PartitionStay, 1005);
		}
	}

	class ActionsLocalization : LocalizationBase
	{
		public ActionsLocalization()
		{
			Strings.Add(AccessControlGenericActions.DoorLock, 1006);
			Strings.Add(AccessControlGenericActions.DoorUnlock, 1007);
			Strings.Add(AccessControlGenericActions.DoorTempUnlock, 1008);
			Strings.Add(AccessControlGenericActions.DoorLockdown, 1009);
			Strings.Add(AccessControlGenericActions.PartitionArm, 1010);
			Strings.Add(AccessControlGenericActions.PartitionDisarm, 1011);
			Strings.Add(AccessControlGenericActions.PartitionStay, 1012);
			Strings.Add(AccessControlGenericActions.ZoneBypass, 1013);
			Strings.Add(AccessControlGenericActions.ZoneUnbypass, 1014);
			Strings.Add(AccessControlGenericActions.ZoneToggleBypass, 1015);
			Strings.Add(AccessControlGenericActions.OutputActivate, 1016);
			Strings.Add(AccessControlGenericActions.OutputDeactivate, 1017);
		}
	}

	class Localizations
	{
		/// <summary>
		/// Add throws on a duplicate key. A repeated token in either constructor would make the
		/// Localizations type initializer fail, and every later lookup would throw
		/// TypeInitializationException.
		/// </summary>
		public static StatusLocalization Statues = new StatusLocalization();
		public static ActionsLocalization Actions = new ActionsLocalization();
	}
}
