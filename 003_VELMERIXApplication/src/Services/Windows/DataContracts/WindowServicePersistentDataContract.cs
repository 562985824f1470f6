/*
 * Holds the window service's persisted settings and per-frame window state as data contracts. The
 * outer contract carries global modes, options and a list of frame entries. Each frame entry can
 * carry an optional nested video wall entry. Enum-valued settings are stored as plain ints. Every
 * class resets its members to defaults in both its constructor and an OnDeserializing hook,
 * because the data contract serializer does not run constructors; a stream that lacks some members
 * therefore still yields the defaults a freshly built instance has.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Windows.DataContracts
{
    /// <summary>
    /// The contract namespace and the member names make up the serialized contract, so changing
    /// either means previously stored data no longer maps onto these members.
    /// </summary>
    [DataContract(Namespace = "http://schemas.videosystems.example/garvanex/velmerix/20160123")]
    [DataContractIdentifier("{A3DBDC9B-82F2-4FAD-ACCD-90AF4CC350B2}")]
    public sealed class WindowServicePersistentDataContract
    {
        /// <summary>
        /// Groups are written in ascending Order, and members that share an Order value are written
        /// alphabetically within their group, so these numbers fix the element sequence in the
        /// stored data.
        /// </summary>
        [DataMember(Order = 0)]
        public string ExclusivityModePassword;
        [DataMember(Order = 0)]
        public int ExclusivityMode;
        [DataMember(Order = 0)]
        public int AppStartupMode;
        [DataMember(Order = 0)]
        public int PrimaryFrameStartupMode;
        [DataMember(Order = 0)]
        public int UserIdleReactionMode;
        /// <summary>
        /// Initialize replaces Frames with a new empty list before deserialization, so a stream
        /// with no frames element gives an empty list rather than null.
        /// </summary>
        [DataMember(Order = 0)]
        public List<FrameInfoDataContract> Frames;
        [DataMember(Order = 1)]
        public bool IsToolTipsEnabled;
        [DataMember(Order = 2)]
        public int DisconnectOnIdleTimeout;
        [DataMember(Order = 3)]
        public Quanelin.Serialization.DataContractsStorage PrimaryFrameViewModelStorage;
        [DataMember(Order = 4)]
        public bool MapSingleClickResourceActivation;
        [DataMember(Order = 5)]
        public bool PauseWhenPlaybackSpeedDecreased;
        [DataMember(Order = 6)]
        public int ExtendSequenceOnUserInteractionSeconds;
        [DataMember(Order = 7)]
        public bool IsNumpadResourceQuickAccessEnabled;

        public WindowServicePersistentDataContract()
        {
            this.Initialize();
        }

        /// <summary>
        /// The constructor and OnDeserializing both call this, so both paths start from the same
        /// defaults; the enum defaults are cast to int because the fields persist raw numbers.
        /// </summary>
        private void Initialize()
        {
            this.ExclusivityModePassword = string.Empty;
            this.ExclusivityMode = (int)FullscreenHelper.ExclusivityMode.Off;
            this.AppStartupMode = (int)StartupService.StartupModeEnum.Regular;
            this.PrimaryFrameStartupMode = (int)StartupService.StartupModeEnum.Regular;
            this.UserIdleReactionMode = (int)UserIdleReactionModeEnum.None;
            this.Frames = new List<FrameInfoDataContract>();
            this.IsToolTipsEnabled = true;
            this.DisconnectOnIdleTimeout = 0;
            // Creating a fresh storage object here keeps PrimaryFrameViewModelStorage non-null
            // even when the stream lacks that member.
            this.PrimaryFrameViewModelStorage = new DataContractsStorage();
            this.MapSingleClickResourceActivation = false;
            this.PauseWhenPlaybackSpeedDecreased = true;
            this.ExtendSequenceOnUserInteractionSeconds = 0;
            this.IsNumpadResourceQuickAccessEnabled = false;
        }

        /// <summary>
        /// Called when this instance is deserializing.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // This runs before member values are read from the stream; members present in the
            // stream then overwrite these defaults, and absent ones keep them.
            this.Initialize();
        }

        /// <summary>
        /// Defines a video wall data contract.
        /// </summary>
        [DataContract(Namespace = "http://schemas.videosystems.example/garvanex/velmerix/20160123")]
        public sealed class VideoWallDataContract
        {
            [DataMember(Order = 0)]
            public Guid ServerIdentifier;

            [DataMember(Order = 0)]
            public int VideoWallIdentifier;

            [DataMember(Order = 0)]
            public int ScreenIdentifier;

            [DataMember(Order = 0)]
            public string ScreenTitle;

            [DataMember(Order = 0)]
            public string VideoWallTitle;

            [DataMember(Order = 0)]
            public string VideoWallServerTitle;

            [DataMember(Order = 1)]
            public bool IsTile;

            [DataMember(Order = 1)]
            public int HorizontalTileCount;

            [DataMember(Order = 1)]
            public int VerticalTileCount;

            [DataMember(Order = 1)]
            public int TileX;

            [DataMember(Order = 1)]
            public int TileY;

            public VideoWallDataContract()
            {
                this.Initialize();
            }

            /// <summary>
            /// Only the tile counts get non-zero defaults (2 by 2); identifiers, titles, IsTile and
            /// the tile positions keep their type defaults of zero, false or null.
            /// </summary>
            private void Initialize()
            {
                this.HorizontalTileCount = 2;
                this.VerticalTileCount = 2;
            }

            /// <summary>
            /// Called when this instance is deserializing.
            /// </summary>
            /// <param name="context">The streaming context.</param>
            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Defines a frame info data contract.
        /// </summary>
        [DataContract(Namespace = "http://schemas.videosystems.example/garvanex/velmerix/20160123")]
        public sealed class FrameInfoDataContract
        {
            [DataMember(Order = 0)]
            public Guid Identifier;

            [DataMember(Order = 0)]
            public string Title;

            /// <summary>
            /// The stream element is named DisplayId while the field is DeprecatedDisplayName, so
            /// stored data still binds to this field; DisplayIdentifier below is a separate
            /// element.
            /// </summary>
            [DataMember(Order = 0, Name = "DisplayId")]
            public string DeprecatedDisplayName;

            [DataMember(Order = 0)]
            public bool IsPrimary;

            /// <summary>
            /// Initialize sets this to Rect.Empty rather than null, so it is null only when the
            /// stream explicitly holds a null value.
            /// </summary>
            [DataMember(Order = 0)]
            public Rect? RestoreBounds;

            [DataMember(Order = 0)]
            public bool WasMaximizedState;

            [DataMember(Order = 0)]
            public int FrameStartupMode;

            [DataMember(Order = 0)]
            public int? StartupLayoutIdentifier;

            [DataMember(Order = 0)]
            public string StartupLayoutTitle;

            [DataMember(Order = 0)]
            public bool IsPopup;

            [DataMember(Order = 0)]
            public bool IsLayoutPopup;

            /// <summary>
            /// Initialize does not set this, so it stays null when the stream has no video wall
            /// entry.
            /// </summary>
            [DataMember(Order = 0)]
            public VideoWallDataContract VideoWallData;

            [DataMember(Order = 1)]
            public String DisplayIdentifier;

            [DataMember(Order = 2)]
            public Guid StartupLayoutServerIdentifier;

            public FrameInfoDataContract()
            {
                this.Initialize();
            }

            /// <summary>
            /// A frame built or read without explicit values is a non-primary popup that starts
            /// maximized, with StartupLayoutIdentifier and VideoWallData left null.
            /// </summary>
            private void Initialize()
            {
                this.Title = string.Empty;
                this.IsPrimary = false;
                this.RestoreBounds = Rect.Empty;
                this.WasMaximizedState = false;
                this.IsPopup = true;
                this.FrameStartupMode = (int)StartupService.StartupModeEnum.Maximized;
                this.StartupLayoutServerIdentifier = Guid.Empty;
            }

            /// <summary>
            /// Called when this instance is deserializing.
            /// </summary>
            /// <param name="context">The streaming context.</param>
            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
                this.Initialize();
            }
        }
    }
}
