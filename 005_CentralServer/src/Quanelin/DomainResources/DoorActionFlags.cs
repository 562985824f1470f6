using System;

using Quanelin.Localization;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// The action flags.
    /// </summary>
    [Flags]
    public enum DoorActionFlags
    {
        /// <summary>
        /// Lock this door.
        /// </summary>
        [Display(Resources.LockDoorData)]
        LockDoor = 1,

        /// <summary>
        /// Unlock the door.
        /// </summary>
        [Display(Resources.UnlockDoorData)]
        UnlockDoor = 2,

        /// <summary>
        /// Unlock door temporary.
        /// </summary>
        [Display(Resources.DoorActionUnlockTemporary)]
        UnlockDoorTemporary = 4,

        /// <summary>
        /// Whether to lockdown the door
        /// </summary>
        [Display(Resources.LockDownDoor)]
        LockdownDoor = 8,
    }
}
