namespace Quanelin.DomainResources
{
    /// <summary>
    /// Identifiers of the door action texts in the localization table
    /// (Quanelin.Localization.Helpers.GetTable), whose numeric keys are the identifiers that
    /// [Display(id)] carries. They follow the event type texts of CentralServer.Audit.ResourceId.
    /// </summary>
    internal static class Resources
    {
        public const int LockDoorData = 13000;
        public const int UnlockDoorData = 13001;
        public const int DoorActionUnlockTemporary = 13002;
        public const int LockDownDoor = 13003;
    }
}
