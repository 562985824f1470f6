using System;
using VMS.Shared;


namespace Quanelin.DomainResources
{
    /// <summary>
    /// List of common access control status indexes.
    /// </summary>
    /// <remarks>
    /// 0 .. 63 indexes could be used. Special indexes could be placed here.
    /// </remarks>
    public static class AccessControlStatusBitIndexes
    {
        /// <summary>
        /// Access control has an watching extension.
        /// </summary>
        public static readonly Int32 HasExtension = 63;

        /// <summary>
        /// Device is offline.
        /// </summary>
        public static readonly Int32 Offline = 62;

        /// <summary>
        /// Device status is unavailable.
        /// </summary>
        public static readonly Int32 NotAvailable = 61;
        
        /// <summary>
        /// Unknown device state
        /// </summary>
        public static readonly Int32 UnknownState = 60;

        /// <summary>
        /// Door is opened.
        /// </summary>
        public static readonly Int32 DoorOpened = 38;

        /// <summary>
        /// Door is closed.
        /// </summary>
        public static readonly Int32 DoorClosed = 37;

        /// <summary>
        /// Door is locked.
        /// </summary>
        public static readonly Int32 DoorLocked = 36;

        /// <summary>
        /// Door is unlocked.
        /// </summary>
        public static readonly Int32 DoorUnlocked = 35;
    }
}
