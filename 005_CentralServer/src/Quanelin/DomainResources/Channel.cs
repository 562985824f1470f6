/*
 * Turns a native channel record into a Channel resource: the shared resource header is read first
 * through the base Init, then the system id, view permissions, status, permission-derived
 * capabilities and replication source are taken from fixed offsets. One status int feeds three
 * members, so IsOnline, IsPassive and Status agree with each other right after Init. The user
 * permission words are reduced by GetPermittedCapabilities to the channel operations the client
 * may offer. After Init the values are plain fields, and the setters change only this object, not
 * the native record.
 */
using System.Runtime.InteropServices;
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class Channel : Resource
    {
        private string _systemId = null;

        private bool _liveViewPermitted = false;

        private bool _archiveViewPermitted = false;

        private bool _channelIsOnline = false;

        private bool _channelPassive = false;

        private ChannelCapabilities _permittedCapabilities;

        private int _replSource;

        private Quanelin.ChannelStatus _status;

        internal unsafe void Init(CChannelData* Data)
        {
            // Header fields are read first by the base class Init, which receives the same pointer
            // cast to the common resource record.
            Init((ClientSessions.CResourceData*)Data);
            // Offset 32 holds a pointer to a null-terminated wide string, copied into _systemId.
            char* systemId = (char*)*(int*)((long)Data + 32);
            _systemId = new string(systemId);
            // Both view permissions are decided by Module1 from the whole record rather than read
            // from an offset here.
            _liveViewPermitted = Module1.IsChannelFlagEight(Data);
            _archiveViewPermitted = Module1.HasChannelFlagsEither(Data);
            // The int at 44 is the channel status: 1 sets IsOnline, 3 sets IsPassive, and other
            // values set neither; for example 3 gives IsOnline false, IsPassive true and Status
            // (ChannelStatus)3.
            int isOnline = (1 == *(int*)((long)Data + 44)) ? 1 : 0;
            _channelIsOnline = isOnline != 0;
            int isPassive = (3 == *(int*)((long)Data + 44)) ? 1 : 0;
            _channelPassive = isPassive != 0;
            // The raw value is cast without a range check, so an int with no matching
            // ChannelStatus member is kept as is.
            _status = (Quanelin.ChannelStatus)(*(int*)((long)Data + 44));
            // The two permission words start at offset 36 and end just before the status at 44.
            _permittedCapabilities = GetPermittedCapabilities((CUserPermissions*)((long)Data + 36));
            // Replication source is copied as a bare int and not interpreted here.
            _replSource = *(int*)((long)Data + 48);
        }

        /// <summary>
        /// The channel operations the user's permission words (two 32-bit words, bit n of word
        /// n / 32 for permission n) allow.
        /// </summary>
        private static unsafe ChannelCapabilities GetPermittedCapabilities(CUserPermissions* Permissions)
        {
            var permissions = new Flags<UserPermissions>(*(int*)Permissions, *((int*)Permissions + 1));
            // Starts from None, so a user with none of the seven checked permissions gets no
            // capabilities; each permission adds its own capability independently, for example Ptz
            // plus ListenLiveAudio gives ControlPtzFlags | InputAudio.
            ChannelCapabilities capabilities = ChannelCapabilities.None;
            if (permissions.IsFlagSet(UserPermissions.Ptz))
                capabilities |= ChannelCapabilities.ControlPtzFlags;
            if (permissions.IsFlagSet(UserPermissions.UsePtzPresets))
                capabilities |= ChannelCapabilities.ActivatePreset;
            if (permissions.IsFlagSet(UserPermissions.ManagePtzPresets))
                capabilities |= ChannelCapabilities.ManagePresetsFlags;
            if (permissions.IsFlagSet(UserPermissions.UsePtzTours))
                capabilities |= ChannelCapabilities.ControlTour;
            if (permissions.IsFlagSet(UserPermissions.ManagePtzTours))
                capabilities |= ChannelCapabilities.ManageTours;
            if (permissions.IsFlagSet(UserPermissions.ListenLiveAudio))
                capabilities |= ChannelCapabilities.InputAudio;
            if (permissions.IsFlagSet(UserPermissions.ViewSendAudio))
                capabilities |= ChannelCapabilities.OutputAudio;
            return capabilities;
        }

        public string SystemId
        {
            get
            {
                return _systemId;
            }
            set
            {
                _systemId = value;
            }
        }

        public bool IsLiveViewPermitted { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _liveViewPermitted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _liveViewPermitted = value;
            }
        }

        public bool IsArchiveViewPermitted { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _archiveViewPermitted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _archiveViewPermitted = value;
            }
        }

        public bool IsOnline { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _channelIsOnline;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _channelIsOnline = value;
            }
        }

        public bool IsPassive { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _channelPassive;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _channelPassive = value;
            }
        }

        public ChannelCapabilities PermittedCapabilities
        {
            get
            {
                return _permittedCapabilities;
            }
            set
            {
                _permittedCapabilities = value;
            }
        }

        public int ReplicationSource
        {
            get
            {
                return _replSource;
            }
            set
            {
                _replSource = value;
            }
        }

        public Quanelin.ChannelStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
    }
}
