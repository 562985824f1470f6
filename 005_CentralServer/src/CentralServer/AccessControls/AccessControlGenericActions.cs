/*
 * Defines the tokens for door, partition, zone and output commands as shared strings.
 * ActionsLocalization uses these exact values as keys to find each command's title, so each value
 * must stay unique among the actions.
 */
namespace CentralServer.AccessControls
{
    public class AccessControlGenericActions
    {
        /// <summary>
        /// These are static readonly rather than const, so each value is read at run time.
        /// </summary>
        public static readonly string DoorLock = "door_lock";
        public static readonly string DoorUnlock = "door_unlock";
        public static readonly string DoorTempUnlock = "door_temp_unlock";
        public static readonly string DoorLockdown = "door_lockdown";
		public static readonly string PartitionArm = "partition_arm";
		public static readonly string PartitionDisarm = "partition_disarm";
		public static readonly string PartitionStay = "partition_stay";		
		public static readonly string ZoneBypass = "zone_bypass";
	    public static readonly string ZoneUnbypass = "zone_unbypass";
	    public static readonly string ZoneToggleBypass = "zone_toggle_bypass";
	    public static readonly string OutputActivate = "output_activate";
	    public static readonly string OutputDeactivate = "output_deactivate";
    }
}
