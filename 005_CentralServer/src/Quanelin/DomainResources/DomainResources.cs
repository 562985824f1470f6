/*
 * Holds the data objects that carry video wall commands, on-screen message commands, external
 * service searches, archive tracks, bookmarks, access control events and audit entries between
 * native structures and managed callers. Many classes have an internal unsafe constructor that
 * copies a native ClientSessions or CentralServer struct field by field. These constructors turn
 * char pointers into strings, OLE Automation doubles into DateTime, and ints into enums. Each
 * class also has a public parameterless constructor for managed code to build instances directly.
 * VideoWallCommand keeps its payload as an untyped object, and its Type value says which of the
 * command data classes that object is.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using Srv;
using CentralServer;
using Audit = CentralServer.Audit;
using ClientSessions;

using VMS.Shared;

using System.Windows;

using System.ComponentModel;

using System.Runtime.CompilerServices;


namespace Quanelin.DomainResources
{
    /// <summary>
    /// Payload of a PopupObject video wall command: the object to show, its resource type, and an
    /// optional point in archived time.
    /// </summary>
    public class PopupObjectVideoWallCommandData
    {
        private int _objectId;
        private ResourceType _resourceType;

        public int ObjectId
        {
            get
            {
                return _objectId;
            }
            set
            {
                _objectId = value;
            }
        }

        public ResourceType ResourceType
        {
            get
            {
                return _resourceType;
            }
            set
            {
                _resourceType = value;
            }
        }

        public DateTime Time;
        public bool IsArchivePlayback;
        /// <summary>
        /// Copies a native popup record and derives IsArchivePlayback from whether the native time
        /// is positive.
        /// </summary>
        internal unsafe PopupObjectVideoWallCommandData(ClientSessions.CPopupObjectVideoWallCommandData* Data)
        {
            _objectId = Data->ObjectId;
            _resourceType = (ResourceType)Data->ResourceType;
            // The conversion runs even when the native time is zero or negative, so Time then
            // holds the OLE Automation epoch or a date before it rather than DateTime.MinValue.
            Time = DateTime.FromOADate(Data->Time);
            // Only a strictly positive native time counts as archive playback. A zero time leaves
            // the flag false, which means live view.
            if (Data->Time > 0)
                IsArchivePlayback = true;
        }
        public PopupObjectVideoWallCommandData()
        {
        }

        public override string ToString()
        {
            return $"{{ ObjectId {_objectId}, ResourceType {_resourceType}, Time {Time}, IsArchivePlayback {IsArchivePlayback} }}";
        }
    }


    /// <summary>
    /// Payload of a HighlightOnMap command. It is filled from the native struct by
    /// VideoWallCommand.SetHighlightOnMapData rather than by a constructor of its own.
    /// </summary>
    public class HighlightOnMapVideoWallCommandData
    {
        int _objectId;
        int _mapId;
        public int ObjectId
        {
            get
            {
                return _objectId;
            }
            set
            {
                _objectId = value;
            }
        }

        public int MapId
        {
            get
            {
                return _mapId;
            }
            set
            {
                _mapId = value;
            }
        }
        public HighlightOnMapVideoWallCommandData()
        {
        }

        public override string ToString()
        {
            return $"{{ ObjectId {_objectId}, MapId {_mapId} }}";
        }
    }

    /// <summary>
    /// Payload of a ViewPortUpdate command, which pairs a viewport index with its layout. It
    /// converts both to and from the native struct, so it can be read from and written back to
    /// native memory.
    /// </summary>
    public class ViewPortVideoWallCommandData
    {
        int _viewPortIndex;
        LayoutViewPort _viewPort;
        public int ViewPortIndex
        {
            get
            {
                return _viewPortIndex;
            }
            set
            {
                _viewPortIndex = value;
            }
        }
        
        public LayoutViewPort ViewPort
        {
            get
            {
                return _viewPort;
            }
            set
            {
                _viewPort = value;
            }
        }

        /// <summary>
        /// Reads the index and builds the LayoutViewPort from the address of the struct nested
        /// inside the native record.
        /// </summary>
        internal unsafe ViewPortVideoWallCommandData(ClientSessions.CViewPortVideoWallCommandData* Data)
        {
            _viewPortIndex = Data->ViewPortIndex;
            _viewPort = new LayoutViewPort(&Data->ViewPort);
        }

        /// <summary>
        /// Creates an empty LayoutViewPort so that ToString and Fill have an object to work on when
        /// the instance is built in managed code.
        /// </summary>
        public ViewPortVideoWallCommandData()
        {
            _viewPort = new LayoutViewPort();
        }

        public override string ToString()
        {
            return $"{{ ViewPortIndex {_viewPortIndex}, ViewPort {_viewPort} }}";
        }

        /// <summary>
        /// Inverse of the native constructor. It writes the index and asks the viewport to fill the
        /// nested native struct. ViewPort must not be null at this point, because Fill is called on
        /// it without a check.
        /// </summary>
        internal unsafe void Fill(ClientSessions.CViewPortVideoWallCommandData* Data)
        {
            Data->ViewPortIndex = _viewPortIndex;
            _viewPort.Fill(&Data->ViewPort);
        }
    }
    /// <summary>
    /// Payload of an ErrorNotification command, which holds only a numeric error code.
    /// </summary>
    public class ErrorNotificationVideoWallCommandData
    {
        int _errorCode;

        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }

        public ErrorNotificationVideoWallCommandData(int errorCode)
        {
            _errorCode = errorCode;
        }

        public override string ToString()
        {
            return $"{{ ErrorCode {_errorCode} }}";
        }
    }

    /// <summary>
    /// A single command aimed at one screen of one video wall. Type tells which payload class
    /// DataObject holds: LayoutSequence, ViewPortVideoWallCommandData,
    /// PopupObjectVideoWallCommandData, Layout, HighlightOnMapVideoWallCommandData or
    /// ErrorNotificationVideoWallCommandData. Each typed constructor and each Set method changes
    /// Type and DataObject together so that the two stay consistent.
    /// </summary>
    public class VideoWallCommand
    {
        int _videowallId;
        int _screenId;
        VideoWallCommandTypes _type;
        /// <summary>
        /// Read it according to _type. The value can be null after SetLayoutData rejects a layout,
        /// and it is null after the native constructor until a Set method runs.
        /// </summary>
        object _dataObject;
        string _initiator;
        VideoWallCommandFlags _flags;

        public int VideoWallId
        {
            get
            {
                return _videowallId;
            }
            set
            {
                _videowallId = value;
            }
        }
        public int ScreenId
        {
            get
            {
                return _screenId;
            }
            set
            {
                _screenId = value;
            }
        }
        public VideoWallCommandTypes Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public object DataObject
        {
            get
            {
                return _dataObject;
            }
            set
            {
                _dataObject = value;
            }
        }
        public string Initiator
        {
            get
            {
                return _initiator;
            }
            set
            {
                _initiator = value;
            }
        }
        public VideoWallCommandFlags Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        /// <summary>
        /// Copies only the header fields: wall, screen, initiator and flags. Type and DataObject
        /// keep their defaults until the caller invokes one of the Set*Data methods with the
        /// matching payload struct.
        /// </summary>
        internal unsafe VideoWallCommand(ClientSessions.CVideoWallCommandData* Data)
        {
            _videowallId = Data->VideoWallId;
            _screenId = Data->ScreenId;
            _initiator = new string(Data->Initiator);
            _flags = (VideoWallCommandFlags)Data->Flags;
        }

        /// <summary>
        /// Each typed constructor fixes Type from the payload class it receives, so managed callers
        /// cannot pair a payload with the wrong type.
        /// </summary>
        public VideoWallCommand(int videoWallId, int screenId, LayoutSequence data)
        {
            _type = VideoWallCommandTypes.LayoutSequence;
            _videowallId = videoWallId;
            _screenId = screenId;
            _dataObject = data;
        }

        public VideoWallCommand(int videoWallId, int screenId, ViewPortVideoWallCommandData data)
        {
            _type = VideoWallCommandTypes.ViewPortUpdate;
            _videowallId = videoWallId;
            _screenId = screenId;
            _dataObject = data;
        }
        /// <summary>
        /// Builds a popup payload with default Time, so IsArchivePlayback is false and the object
        /// is shown live.
        /// </summary>
        public VideoWallCommand(int videoWallId, int screenId, int objectId, ResourceType resourceType)
        {
            _type = VideoWallCommandTypes.PopupObject;
            _videowallId = videoWallId;
            _screenId = screenId;
            _dataObject = new PopupObjectVideoWallCommandData
            {
                ObjectId = objectId,
                ResourceType = resourceType
            };
        }

        public VideoWallCommand(int videoWallId, int screenId, Layout data)
        {
            _type = VideoWallCommandTypes.CustomLayout;
            _videowallId = videoWallId;
            _screenId = screenId;
            _dataObject = data;
        }

        /// <summary>
        /// The payload's class name is printed only when DataObject is not null. For example, a
        /// layout command prints "DataObject (Layout) ..." and a command with no payload prints
        /// "DataObject  " followed by nothing.
        /// </summary>
        public override string ToString()
        {
            return $"{{ VideoWallId {_videowallId}, ScreenId {_screenId}, Type {_type}, DataObject{(_dataObject?.GetType().Name is string name ? $" ({name})" : "")} {_dataObject}, Initiator \"{_initiator}\", Flags {_flags} }}";
        }

        /// <summary>
        /// Each Set method overwrites both Type and DataObject. Calling a second one replaces the
        /// first payload rather than adding to it.
        /// </summary>
        internal unsafe void SetObjectPopupData(ClientSessions.CPopupObjectVideoWallCommandData* Data)
        {
            _type = VideoWallCommandTypes.PopupObject;
            _dataObject = new PopupObjectVideoWallCommandData(Data);
        }

        internal unsafe void SetHighlightOnMapData(ClientSessions.CHighlightOnMapVideoWallCommandData* Data)
        {
            _type = VideoWallCommandTypes.HighlightOnMap;
            _dataObject = new HighlightOnMapVideoWallCommandData
            {
                ObjectId = Data->ObjectId,
                MapId = Data->MapId
            };
        }
        /// <summary>
        /// Type becomes CustomLayout even when the layout is rejected, in which case DataObject
        /// keeps its earlier value.
        /// </summary>
        internal unsafe void SetLayoutData(CentralServer.CVisualLayoutData* Data)
        {
            _type = VideoWallCommandTypes.CustomLayout;
            // A Layout is built only when the first two ints at the start of the native struct are
            // both positive. For example, the values 2 and 3 build a Layout, while 0 and 3 leave
            // DataObject unchanged. The check reads raw memory, so it depends on those two ints
            // staying at the start of CVisualLayoutData.
            if (*(int*)Data > 0 && *((int*)Data + 1) > 0)
            {
                _dataObject = new Layout(Data);
            }
        }

        internal unsafe void SetViewPortData(ClientSessions.CViewPortVideoWallCommandData* Data)
        {
            _type = VideoWallCommandTypes.ViewPortUpdate;
            _dataObject = new ViewPortVideoWallCommandData(Data);
        }

        internal unsafe void SetErrorNotificationData(ClientSessions.CErrorNotificationVideoWallCommandData* Data)
        {
            _type = VideoWallCommandTypes.ErrorNotification;
            // The error code is read as the first int of the native struct rather than through a
            // named member. That field has to stay first in the layout.
            _dataObject = new ErrorNotificationVideoWallCommandData(*(int*)Data);
        }
    }


    /// <summary>
    /// Instruction to show a message to the operator. It can carry a channel pane, an audio clip, a
    /// request with a timeout, and the time and severity of the event behind it.
    /// </summary>
    public class ShowMessageCommand
    {
        ShowMessageCommandFlags _flags;
        string _message;
        int _channelPaneId;
        int _audioId;
        int _requestId;
        int _requestTimeoutSeconds;
        DateTime _eventTime;
        /// <summary>
        /// Nullable, so that "no severity sent" can be told apart from any real severity value.
        /// </summary>
        Severity? _eventSeverity;

        public ShowMessageCommandFlags Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        public int ChannelPaneId
        {
            get
            {
                return _channelPaneId;
            }
            set
            {
                _channelPaneId = value;
            }
        }

        public int AudioId
        {
            get
            {
                return _audioId;
            }
            set
            {
                _audioId = value;
            }
        }

        public int RequestId
        {
            get
            {
                return _requestId;
            }
            set
            {
                _requestId = value;
            }
        }

        public int RequestTimeoutSeconds
        {
            get
            {
                return _requestTimeoutSeconds;
            }
            set
            {
                _requestTimeoutSeconds = value;
            }
        }

        public DateTime EventTime
        {
            get
            {
                return _eventTime;
            }
            set
            {
                _eventTime = value;
            }
        }

        public Severity? EventSeverity
        {
            get
            {
                return _eventSeverity;
            }
            set
            {
                _eventSeverity = value;
            }
        }
        /// <summary>
        /// Several fields are read through fixed byte offsets from the start of the native struct
        /// rather than through named members. Those offsets must match the native layout exactly,
        /// or the flags and severity are read from the wrong bytes.
        /// </summary>
        internal unsafe ShowMessageCommand(ClientSessions.CShowMessageCommandData* Data)
        {
            // The flags are taken as the int at byte offset 4.
            _flags = (ShowMessageCommandFlags)(*(int*)((byte*)Data + 4));
            Severity? ss;
            DateTime time;
            _message = new string(Data->Message);
            _channelPaneId = Data->ChannelPaneId1;
            _audioId = Data->AudioId;
            _requestId = Data->RequestId;
            _requestTimeoutSeconds = Data->RequestTimeoutSeconds;
            time = Conversion.FromDATE(Data->EventTime); 
            _eventTime = time;
            // The severity int at byte offset 32 is read only when the byte at offset 36 is
            // nonzero. Otherwise EventSeverity stays null.
            if (*((byte*)Data + 36) != 0)
            {
                ss = (Severity)(*(int*)((byte*)Data + 32));
                _eventSeverity = ss;
            }
        }

        /// <summary>
        /// Managed construction starts with the severity set to High and the time set to MinValue.
        /// A native record without the severity byte set gives null instead, so the two paths
        /// differ when severity is absent.
        /// </summary>
        public ShowMessageCommand()
        {
            _eventTime = DateTime.MinValue;
            _eventSeverity = Severity.High;
        }
    }

    /// <summary>
    /// One event reported by an external service, tagged with the service, its group and group
    /// type, and the target it concerns.
    /// </summary>
    public class ExternalServiceEvent
    {
        int _serviceId;
        int _serviceGroupId;
        Guid _serviceGroupType;
        int _targetId;
        string _eventData;
        DateTime _timestamp;

        public int ServiceId
        {
            get
            {
                return _serviceId;
            }
            set
            {
                _serviceId = value;
            }
        }

        public int ServiceGroupId
        {
            get
            {
                return _serviceGroupId;
            }
            set
            {
                _serviceGroupId = value;
            }
        }

        public Guid ServiceGroupType
        {
            get
            {
                return _serviceGroupType;
            }
            set
            {
                _serviceGroupType = value;
            }
        }

        public int TargetId
        {
            get
            {
                return _targetId;
            }
            set
            {
                _targetId = value;
            }
        }

        public string EventData
        {
            get
            {
                return _eventData;
            }
            set
            {
                _eventData = value;
            }
        }

        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
            }
        }
        /// <summary>
        /// Copies each argument into the matching field without any checks or conversion.
        /// </summary>
        internal ExternalServiceEvent(int serviceId, int targetId, string data, DateTime time, int serviceGroupId, Guid serviceGroupType)
        {
            DateTime timestamp;
            Guid serviceGroupType2 = serviceGroupType;
            _serviceId = serviceId;
            _serviceGroupId = serviceGroupId;
            _serviceGroupType = serviceGroupType2;
            _targetId = targetId;
            _eventData = data;
            timestamp = time;
            _timestamp = timestamp;
        }

        public ExternalServiceEvent()
        {
        }
    }

    /// <summary>
    /// The target ids to query on one service inside an ExternalServiceSearchRequest.
    /// </summary>
    public class ExternalServiceTargets
    {
        int _serviceId;
        List<int> _targets;

        public int ServiceId
        {
            get
            {
                return _serviceId;
            }
            set
            {
                _serviceId = value;
            }
        }

        public List<int> Targets
        {
            get
            {
                return _targets;
            }
            set
            {
                _targets = value;
            }
        }

        public ExternalServiceTargets()
        {
            _targets = new List<int>();
        }
    }

    /// <summary>
    /// Search over external service events within a time window. Criteria maps each key to its
    /// accepted values, and ServiceTargets limits the search per service.
    /// </summary>
    public class ExternalServiceSearchRequest
    {
        DateTime _timeFrom;
        DateTime _timeTo;
        Dictionary<string, List<string>> _criteria;
        List<ExternalServiceTargets> _serviceTargets;

        public DateTime TimeFrom
        {
            get
            {
                return _timeFrom;
            }
            set
            {
                _timeFrom = value;
            }
        }

        public DateTime TimeTo
        {
            get
            {
                return _timeTo;
            }
            set
            {
                _timeTo = value;
            }
        }

        public Dictionary<string, List<string>> Criteria
        {
            get
            {
                return _criteria;
            }
            set
            {
                _criteria = value;
            }
        }

        public List<ExternalServiceTargets> ServiceTargets
        {
            get
            {
                return _serviceTargets;
            }
            set
            {
                _serviceTargets = value;
            }
        }

        /// <summary>
        /// The collections start empty rather than null, so callers can add criteria and targets
        /// straight away.
        /// </summary>
        public ExternalServiceSearchRequest()
        {
            _criteria = new Dictionary<string, List<string>>();
            _serviceTargets = new List<ExternalServiceTargets>();
        }
    }

    /// <summary>
    /// One part of a possibly multi-part search answer. Cookie links the part to its request, and
    /// IsLastPart marks the final part. The error fields report failures from this server and from
    /// the external service.
    /// </summary>
    public class ExternalServiceSearchResult
    {
        int _cookie;
        bool _isLastPart;
        int _errorCode;
        List<ExternalServiceEvent> _eventList;
        int _serviceErrorCode;
        string _serverErrorText;

        public int Cookie
        {
            get
            {
                return _cookie;
            }
            set
            {
                _cookie = value;
            }
        }

        public bool IsLastPart
        {
            get
            {
                return _isLastPart;
            }
            set
            {
                _isLastPart = value;
            }
        }

        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }

        public List<ExternalServiceEvent> EventList
        {
            get
            {
                return _eventList;
            }
            set
            {
                _eventList = value;
            }
        }

        public int ServiceErrorCode
        {
            get
            {
                return _serviceErrorCode;
            }
            set
            {
                _serviceErrorCode = value;
            }
        }

        public string ServiceErrorText
        {
            get
            {
                return _serverErrorText;
            }
            set
            {
                _serverErrorText = value;
            }
        }
        /// <summary>
        /// EventList starts empty and is filled by the caller. The error text is copied from a
        /// null-terminated native string.
        /// </summary>
        internal unsafe ExternalServiceSearchResult(int cookie, bool isLastPart, int errorCode, int serviceErrorCode, char* serverErrorText)
        {
            _cookie = cookie;
            _isLastPart = isLastPart;
            _eventList = new List<ExternalServiceEvent>();
            _errorCode = errorCode;
            _serviceErrorCode = serviceErrorCode;
            _serverErrorText = new string(serverErrorText);
        }
    }
    /// <summary>
    /// Per-service handle returned when a search is started. Its Cookie is the value later found on
    /// the ExternalServiceSearchResult parts.
    /// </summary>
    public class ExternalServiceSearchRequestCookie
    {
        int _serviceInstanceId;
        int _operationResult;
        int _cookie;

        public int ServiceInstanceId
        {
            get
            {
                return _serviceInstanceId;
            }
            set
            {
                _serviceInstanceId = value;
            }
        }

        public int OpreationResult
        {
            get
            {
                return _operationResult;
            }
            set
            {
                _operationResult = value;
            }
        }

        public int Cookie
        {
            get
            {
                return _cookie;
            }
            set
            {
                _cookie = value;
            }
        }

        public ExternalServiceSearchRequestCookie()
        {
        }
    }

    /// <summary>
    /// Overall result of starting a search, with one cookie entry per service instance.
    /// </summary>
    public class ExternalServiceSearchRequestResponse
    {
        int _operationResult;
        List<ExternalServiceSearchRequestCookie> _cookies;

        public int OpreationResult
        {
            get
            {
                return _operationResult;
            }
            set
            {
                _operationResult = value;
            }
        }

        public List<ExternalServiceSearchRequestCookie> Cookies
        {
            get
            {
                return _cookies;
            }
            set
            {
                _cookies = value;
            }
        }

        public ExternalServiceSearchRequestResponse()
        {
            _cookies = new List<ExternalServiceSearchRequestCookie>();
        }
    }

    /// <summary>
    /// Describes one archive track of a channel on a server, including its streams, whether it is
    /// primary or operational, and its duration. Instances are built from the native CArchiveTrack.
    /// </summary>
    public class ArchiveTrack : ICloneable
    {
        string _id;
        int _serverId;
        int _channelId;
        string _channelGuid;
        string _title;
        ArchiveTrackStreams _streams;
        bool _primary;
        bool _operational;
        double _duration;
        CArchiveTrack.Type _type;

        string _domainIdentifier;

        public string Identifier
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public int ServerIdentifier
        {
            get
            {
                return _serverId;
            }
            set
            {
                _serverId = value;
            }
        }
        public int ChannelIdentifier
        {
            get
            {
                return _channelId;
            }
            set
            {
                _channelId = value;
            }
        }

        public string ChannelGuid
        {
            get
            {
                return _channelGuid;
            }
            set
            {
                _channelGuid = value;
            }
        }
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        public ArchiveTrackStreams Streams
        {
            get
            {
                return _streams;
            }
            set
            {
                _streams = value;
            }
        }
        public bool Primary
        {
            get
            {
                return _primary;
            }
            set
            {
                _primary = value;
            }
        }

        public bool Operational
        {
            get
            {
                return _operational;
            }
            set
            {
                _operational = value;
            }
        }

        public double Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        public CArchiveTrack.Type Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Value fields are duplicated, and reference fields
        /// such as the strings are shared with the original.
        /// </summary>
        public ArchiveTrack Clone()
        {
            return (ArchiveTrack)MemberwiseClone();
        }
        /// <summary>
        /// Virtual, so a derived class can change what ICloneable.Clone returns. The non-virtual
        /// Clone above always returns a plain memberwise copy.
        /// </summary>
        public virtual object InterfaceClone()
        {
            return (ArchiveTrack)MemberwiseClone();
        }
        /// <summary>
        /// Routes the interface call through the virtual InterfaceClone.
        /// </summary>
        object ICloneable.Clone()
        {
            return InterfaceClone();
        }
        /// <summary>
        /// Creates a new track and fills it through FromNative.
        /// </summary>
        [SpecialName]
        internal unsafe static ArchiveTrack op_Implicit(CArchiveTrack* track)
        {
            ArchiveTrack arTrack = new ArchiveTrack();
            arTrack.FromNative(track);
            return arTrack;
        }
        /// <summary>
        /// Copies the native track and then derives Primary and Identifier from the copied values.
        /// Identifier is computed after the channel GUID, server id and streams have been set.
        /// </summary>
        internal unsafe void FromNative(CArchiveTrack* track)
        {
            _domainIdentifier = new string(track->Channel.DomainId);
            _serverId = track->Channel.ServerId;
            _channelGuid = new string(track->Channel.ChannelGuid);
            _channelId = track->ChannelId;
            _title = new string(track->Title);
            _streams = (ArchiveTrackStreams)track->Streams;

            int type = track->type;
            _type = (CArchiveTrack.Type)type;
            // Primary is true only when the native type value is 0. Every other type counts as
            // non-primary.
            var isPrimary = (byte)(type == 0 ? 1 : 0);
            _primary = isPrimary != 0;

            byte isOperational = track->Operational;
            _operational = isOperational != 0;
            // The identifier joins the channel GUID, the server id and only the video bits of the
            // streams. For example, GUID "g", server 5 and a streams value whose video part
            // formats as V give "g-5-V". Two tracks that differ only in bits outside VideoStreams
            // therefore get the same Identifier.
            _id = string.Format("{0}-{1}-{2}", _channelGuid, _serverId, _streams & ArchiveTrackStreams.VideoStreams);
            _duration = track->Duration;
        }


        public ArchiveTrack()
        {
        }
    }


    /// <summary>
    /// One comment attached to a bookmark: its text, its author, when it was made, and its kind.
    /// </summary>
    public class BookmarkComment
    {
        string _description;
        DateTime _created;
        int _userId;
        string _userName;
        BookmarkCommentType _type;

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        public DateTime Created
        {
            get
            {
                return _created;
            }
            set
            {
                _created = value;
            }
        }
        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }
        public BookmarkCommentType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        internal unsafe BookmarkComment(ClientSessions.CBookmarkCommentData* Data)
        {
            double time;
            DateTime created;
            _description = new string(Data->Description);
            time = Data->Created;
            // A non-positive native time is treated as "not set" and leaves Created at
            // default(DateTime).
            if (time > 0)
            {
                created = DateTime.FromOADate(time);
                _created = created;
            }
            _userId = Data->UserId;
            _userName = new string(Data->UserName);
            _type = (BookmarkCommentType)Data->Type;
        }

        public BookmarkComment()
        {
        }
    }


    /// <summary>
    /// An operator bookmark over a time range of one channel. It holds its color, severity, state,
    /// author, comments and a Version number.
    /// </summary>
    public class UserBookmark
    {
        string _title;
        long _id;
        DateTime _timeFrom;
        DateTime _timeTo;
        int _channelId;
        string _description;
        DateTime _created;
        DateTime _updated;
        Color _color;
        Severity _severity;
        List<BookmarkComment> _comments;
        BookmarkState _state;
        int _userId;
        string _userName;
        long _version;
        /// <summary>
        /// Bit flags that can be combined with the | operator. None, being zero, means no bits are
        /// set.
        /// </summary>
        [Flags]
        public enum UpdateFlags
        {
            None = 0,
            Severity = 1,
            AddComment = 8,
            State = 0x10,
        }
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public DateTime TimeFrom
        {
            get
            {
                return _timeFrom;
            }
            set
            {
                _timeFrom = value;
            }
        }
        public DateTime TimeTo
        {
            get
            {
                return _timeTo;
            }
            set
            {
                _timeTo = value;
            }
        }
        public int ChannelId
        {
            get
            {
                return _channelId;
            }
            set
            {
                _channelId = value;
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        public DateTime Created
        {
            get
            {
                return _created;
            }
            set
            {
                _created = value;
            }
        }
        public DateTime Updated
        {
            get
            {
                return _updated;
            }
            set
            {
                _updated = value;
            }
        }
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
        public Severity Severity
        {
            get
            {
                return _severity;
            }
            set
            {
                _severity = value;
            }
        }
        public List<BookmarkComment> Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                _comments = value;
            }
        }
        public BookmarkState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }
        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }
        public long Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
        /// <summary>
        /// Dates of zero or below are skipped and stay at default(DateTime). Comments are read from
        /// a native array whose count and element size are fixed by the native layout.
        /// </summary>
        internal unsafe UserBookmark(ClientSessions.CBookmarkData* Data)
        {
            _comments = new List<BookmarkComment>();
            _id = Data->Id;
            _channelId = Data->ChannelId;
            char* title = Data->Title;
            _title = new string(title);
            char* description = Data->Description;
            _description = new string(description);
            double date = Data->DateFrom;
            DateTime time;
            // Each of the four dates uses the same guard, so a bookmark with no native end time
            // has TimeTo equal to default(DateTime).
            if (date > 0.0)
            {
                time = DateTime.FromOADate(date);
                _timeFrom = time;
            }
            date = Data->DateTo;
            if (date > 0.0)
            {
                time = DateTime.FromOADate(date);
                _timeTo = time;
            }
            date = Data->DateCreated;
            if (date > 0.0)
            {
                time = DateTime.FromOADate(date);
                _created = time;
            }
            date = Data->DateUpdated;
            if (date > 0.0)
            {
                time = DateTime.FromOADate(date);
                _updated = time;
            }
            int color = Data->Color;
            // The int is taken as packed ARGB, with alpha in the high byte. For example, -65536
            // (0xFFFF0000) gives opaque red.
            _color = Color.FromArgb(color);
            Severity severity = (Severity)Data->Severity;
            _severity = severity;
            BookmarkState state = (BookmarkState)Data->State;
            _state = state;
            uint index = 0;
            // The comment count is the int at byte offset 80 (76 + 4) of the native bookmark
            // struct. The loop runs until the index reaches that count, so a count of 0 adds no
            // comments.
            for (uint numComments = (uint)(*(int*)((byte*)Data + 76 + 4)); index != numComments; ++index)
            {
                long i;
                ClientSessions.CBookmarkCommentData* comment;
                BookmarkComment bmComment;

                // Comments are stepped through 32 bytes apart. For example, index 2 reads the
                // element at byte 64 from Data->Comments, so the stride must equal the native size
                // of CBookmarkCommentData.
                i = index * 32L;
                comment = (ClientSessions.CBookmarkCommentData*)((byte*)Data->Comments + i);
                bmComment = new BookmarkComment(comment);
                _comments.Add(bmComment);
            }
            int userId = Data->UserId;
            _userId = userId;
            char* userName = Data->UserName;
            _userName = new string(userName);
            long version = Data->Version;
            _version = version;
        }

        public UserBookmark()
        {
            _comments = new List<BookmarkComment>();
        }
    }

    /// <summary>
    /// One event reported by an access control resource, such as a card presentation, with the
    /// event time and the time the event was received.
    /// </summary>
    public class AccessControlEvent
    {
        private DateTime _time;
        private DateTime _receivedTime;
        private int _resourceId;
        private string _resourceTitle;
        private string _description;
        private string _cardId;
        private string _cardHolderId;
        private string _cardHolderName;

        public DateTime Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public DateTime ReceivedTime
        {
            get
            {
                return _receivedTime;
            }
            set
            {
                _receivedTime = value;
            }
        }

        public int ResourceId
        {
            get
            {
                return _resourceId;
            }
            set
            {
                _resourceId = value;
            }
        }
        public string ResourceTitle
        {
            get
            {
                return _resourceTitle;
            }
            set
            {
                _resourceTitle = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public string CardId
        {
            get
            {
                return _cardId;
            }
            set
            {
                _cardId = value;
            }
        }

        public string CardHolderId
        {
            get
            {
                return _cardHolderId;
            }
            set
            {
                _cardHolderId = value;
            }
        }

        public string CardHolderName
        {
            get
            {
                return _cardHolderName;
            }
            set
            {
                _cardHolderName = value;
            }
        }
        /// <summary>
        /// Copies the strings as they are. Each of the two times is set only when its native value
        /// is positive, and otherwise stays at default(DateTime).
        /// </summary>
        internal unsafe AccessControlEvent(ClientSessions.CAccessControlEventData* Data)
        {
            _resourceId = Data->ResourceId;
            _resourceTitle = new string(Data->ResourceTitle);
            double time;
            DateTime conversion;
            char* holderName;
            char* holderId;
            char* holderIdName;

            holderName = Data->Description;
            _description = new string(holderName);
            time = Data->Time;
            if (time > 0.0)
            {
                conversion = DateTime.FromOADate(time);
                _time = conversion;
            }
            time = Data->ReceivedTime;
            if (time > 0.0)
            {
                conversion = DateTime.FromOADate(time);
                _receivedTime = conversion;
            }
            holderName = Data->CardId;
            _cardId = new string(holderName);
            holderId = Data->CardHolderId;
            _cardHolderId = new string(holderId);
            holderIdName = Data->CardHolderName;
            _cardHolderName = new string(holderIdName);
        }

        public AccessControlEvent()
        {
        }
    }
    /// <summary>
    /// A card holder record for one access control system. It can include a photo whose encoding is
    /// given by Format.
    /// </summary>
    public class AccessControlCardHolder
    {
        private int _accessControlId;
        private string _accessControlTitle;
        private string _cardHolderId;
        private string _cardHolderName;
        private PhotoFormat _format;
        /// <summary>
        /// Raw image bytes, to be read according to Format. The value can be null when no photo was
        /// set.
        /// </summary>
        private byte[] _photo;

        public int AccessControlId
        {
            get
            {
                return _accessControlId;
            }
            set
            {
                _accessControlId = value;
            }
        }

        public string AccessControlTitle
        {
            get
            {
                return _accessControlTitle;
            }
            set
            {
                _accessControlTitle = value;
            }
        }

        public string CardHolderId
        {
            get
            {
                return _cardHolderId;
            }
            set
            {
                _cardHolderId = value;
            }
        }

        public string CardHolderName
        {
            get
            {
                return _cardHolderName;
            }
            set
            {
                _cardHolderName = value;
            }
        }

        public PhotoFormat Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
            }
        }

        public byte[] Photo
        {
            get
            {
                return _photo;
            }
            set
            {
                _photo = value;
            }
        }

        public AccessControlCardHolder()
        {
        }
    }

    /// <summary>
    /// A generic audit entry. The meaning of each numbered or paired slot (identifiers, titles,
    /// texts, numbers, dates) depends on Event.
    /// </summary>
    public class UserAuditMessage
    {
        DateTime _time;
        /// <summary>
        /// Starts as Unknown, so an entry whose event was never set can be detected.
        /// </summary>
        Audit.EventType _event = Audit.EventType.Unknown;
        int _int1;
        string _string1;
        int _int2;
        string _string2;
        string _string1b;
        string _string2b;
        int _num1;
        int _num2;
        DateTime _date1;
        DateTime _date2;

        /// <summary>
        /// Time is stamped in UTC when the entry is created, not when it is stored or sent.
        /// </summary>
        public UserAuditMessage()
        {
            _time = DateTime.UtcNow;
        }
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public Audit.EventType Event
        {
            get { return _event; }
            set { _event = value; }
        }
        public int ResourceIdentifier1
        {
            get { return _int1; }
            set { _int1 = value; }
        }
        public string ResourceTitle1
        {
            get { return _string1; }
            set { _string1 = value; }
        }
        public int ResourceIdentifier2
        {
            get { return _int2; }
            set { _int2 = value; }
        }
        public string ResourceTitle2
        {
            get { return _string2; }
            set { _string2 = value; }
        }
        public string Text1
        {
            get { return _string1b; }
            set { _string1b = value; }
        }
        public string Text2
        {
            get { return _string2b; }
            set { _string2b = value; }
        }
        public int Number1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        public int Number2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        public DateTime Date1
        {
            get { return _date1; }
            set { _date1 = value; }
        }
        public DateTime Date2
        {
            get { return _date2; }
            set { _date2 = value; }
        }
    }
}
