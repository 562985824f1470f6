/*
 * Fixed numeric identifiers for built-in folders, users, groups, events, actions, storages and
 * device models, exposed as static readonly fields.
 */
namespace CentralServer
{
    public static class BuiltInResources
    {
        /// <summary>
        /// Values repeat across groups, for example SystemFolderId and ReadOnlyStorageId are both
        /// 2, so an id only means something together with the kind of object it names.
        /// </summary>
        public readonly static int SystemFolderId = 2;
        /// <summary>
        /// 101 is one past LastSystemObjectId (100) in the object base classes, so IsSystemObject
        /// returns false for an object with this id.
        /// </summary>
        public readonly static int CenralServerId = 101;

        // Events
        public readonly static int UserButtonEventId = 51;
        public readonly static int GlobalEventId = 42;

        // Users
        public readonly static int AdminUserId = 1;

        // Groups
        public readonly static int AdminstratorsGroupId = 3;
        public readonly static int AnonymousUserId = 4;

        // Actions
        public readonly static int CounterIncrementActionId = 59;
        public readonly static int CounterDecrementActionId = 60;
        public readonly static int CounterResetActionId = 61;
        public readonly static int PopupActionId = 56;
        public readonly static int PopupPlaybackActionId = 62;

        // Database storages
        public readonly static int ReadOnlyStorageId = 2;
        /// <summary>
        /// Storage ids run from 0 to 3 with no gaps: Default 0, Fallback 1, ReadOnly 2, Disabled 3.
        /// </summary>
        public readonly static int FallbackStorageId = 1;
        public readonly static int DefaultStorageId = 0;
        public readonly static int DisabledStorageId = 3;

        // built-in action types
        public readonly static int ChangeIndicatorStateActionId = 64;

        // built-in video analytics history filter
        public readonly static int BuiltinVaHistoryDb = 99;
        /// <summary>
        /// The channel action and external event ids that follow run consecutively from 69 to 76.
        /// </summary>
        public readonly static int EnableChannelActionId = 69;
        public readonly static int DisableChannelActionId = 70;
        public readonly static int ToggleChannelActionId = 71;
        public readonly static int ChannelExternalEvent1Id = 72;
        public readonly static int ChannelExternalEvent2Id = 73;
        public readonly static int ChannelExternalEvent3Id = 74;
        public readonly static int EnableChannelVaActionId = 75;
        public readonly static int DisableChannelVaActionId = 76;
    }

    /// <summary>
    /// Device model ids form a numbering of their own, separate from the resource ids above.
    /// </summary>
    public static class BuiltInDeviceModels
    {
        public readonly static int Replication = 1;
        public readonly static int FileBasedReplication = 6139;
    }
}
