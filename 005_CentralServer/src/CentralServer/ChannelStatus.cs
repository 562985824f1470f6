using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Contains status of channel archiver.
/// This class is particularly useful for showing your user some status information about channels.
/// </summary>
namespace CentralServer
{
    /// <summary>
    /// Status of a channel archiver, built by setting properties; nothing here creates the
    /// collections, so they stay null until assigned.
    /// </summary>
    public class ChannelStatus
    {
        private int _ConfigurationUpdateResult;
        private string _ConfigurationUpdateResultText;
        private int _ResourceId;
        /// <summary>
        /// Main stream and substream each have their own lost flag and lost time, so one can fail
        /// while the other keeps running.
        /// </summary>
        private bool _IsVideoLost;
        private double _VideoLostTime;
        private bool _IsSubstreamVideoLost;
        private double _SubstreamVideoLostTime;
        private bool _IsAudioReceived;
        private int _MainstreamBitrate;
        private double _MainStreamFps;
        /// <summary>
        /// Resolutions use System.Windows.Size from WindowsBase, so width and height are doubles.
        /// </summary>
        private System.Windows.Size _MainStreamVideoResolution;
        private double _SliMainStreamVideoOnline;
        private ImageCodec _MainStreamCodec;
        private int _MainStreamGopSize;
        private int _MainStreamJitterMs;
        private int _SubStreamBitrate;
        private double _SubStreamFps;
        private System.Windows.Size _SubStreamVideoResolution;
        private ImageCodec _SubstreamCodec;
        private int _SubStreamGopSize;
        private int _SubStreamJitterMs;
        private int _CacheSizeKb;
        /// <summary>
        /// Keyed by stream type, so each type holds at most one status.
        /// </summary>
        private Dictionary<RecordingStreamTypes, RecordingStreamStatus> _RecordingStreamStatuses;
        private List<ChannelNotification> _NotificationHistory;
        /// <summary>
        /// Maps each channel stream type to a list of int recording profile entries.
        /// </summary>
        private Dictionary<ChannelStreamType, List<int>> _ActiveRecordingProfiles;
        private ChannelAnalyticsStatus _ChannelAnalyticsStatus;
        private bool _IsPassiveMode;
        private uint _SubscriberCount;

        /// <summary>
        /// Result code of the last configuration update, with its text kept separately below;
        /// nothing in this class links the two.
        /// </summary>
        public int ConfigurationUpdateResult { get => _ConfigurationUpdateResult; set => _ConfigurationUpdateResult = value; }
        public string ConfigurationUpdateResultText { get => _ConfigurationUpdateResultText; set => _ConfigurationUpdateResultText = value; }
        public int ResourceId { get => _ResourceId; set => _ResourceId = value; }
        /// <summary>
        /// Flag if the video signal was lost.
        /// </summary>
        public bool IsVideoLost { [return: MarshalAs(UnmanagedType.U1)] get => _IsVideoLost; [param: MarshalAs(UnmanagedType.U1)] set => _IsVideoLost = value; }
        /// <summary>
        /// Time when video was lost (for reconnection feature).
        /// </summary>
        public double VideoLostTime { get => _VideoLostTime; set => _VideoLostTime = value; }
        /// <summary>
        /// Flag if the video signal was lost.
        /// </summary>
        public bool IsSubstreamVideoLost { [return: MarshalAs(UnmanagedType.U1)] get => _IsSubstreamVideoLost; [param: MarshalAs(UnmanagedType.U1)] set => _IsSubstreamVideoLost = value; }
        /// <summary>
        /// Time when substream video was lost (for reconnection feature).
        /// </summary>
        public double SubstreamVideoLostTime { get => _SubstreamVideoLostTime; set => _SubstreamVideoLostTime = value; }
        /// <summary>
        /// Flag if the audio signal is received.
        /// </summary>
        public bool IsAudioReceived { [return: MarshalAs(UnmanagedType.U1)] get => _IsAudioReceived; [param: MarshalAs(UnmanagedType.U1)] set => _IsAudioReceived = value; }
        /// <summary>
        /// Bitrate of main stream.
        /// </summary>
        public int MainStreamBitrate { get => _MainstreamBitrate; set => _MainstreamBitrate = value; }
        /// <summary>
        /// Framerate of the main stream.
        /// </summary>
        public double MainStreamFps { get => _MainStreamFps; set => _MainStreamFps = value; }
        /// <summary>
        /// Video resolution of the main stream.
        /// </summary>
        public System.Windows.Size MainStreamVideoResolution { get => _MainStreamVideoResolution; set => _MainStreamVideoResolution = value; }
        /// <summary>
        /// Copied from the server as a double; this class attaches no unit or range to it.
        /// </summary>
        public double SliMainStreamVideoOnline { get => _SliMainStreamVideoOnline; set => _SliMainStreamVideoOnline = value; }
        /// <summary>
        /// Video codec of the main stream of this channel.
        /// </summary>
        public ImageCodec MainStreamCodec { get => _MainStreamCodec; set => _MainStreamCodec = value; }
        /// <summary>
        /// GOP size of the mainstream (number of images between to I-frames).
        /// Some media consumers might need this information.
        /// </summary>
        public int MainStreamGopSize { get => _MainStreamGopSize; set => _MainStreamGopSize = value; }
        /// <summary>
        /// Jitter in milliseconds of the mainstream.
        /// Some media consumers might need this information.
        /// </summary>
        public int MainStreamJitterMs { get => _MainStreamJitterMs; set => _MainStreamJitterMs = value; }
        /// <summary>
        /// Bitrate of substream.
        /// </summary>
        public int SubStreamBitrate { get => _SubStreamBitrate; set => _SubStreamBitrate = value; }
        /// <summary>
        /// Framerate of the substream.
        /// </summary>
        public double SubStreamFps { get => _SubStreamFps; set => _SubStreamFps = value; }
        /// <summary>
        /// Video resolution of the substream.
        /// </summary>
        public System.Windows.Size SubStreamVideoResolution { get => _SubStreamVideoResolution; set => _SubStreamVideoResolution = value; }
        /// <summary>
        /// Video codec of the substream of this channel.
        /// </summary>
        public ImageCodec SubstreamCodec { get => _SubstreamCodec; set => _SubstreamCodec = value; }
        /// <summary>
        /// GOP size of the substream (number of images between to I-frames).
        /// Some media consumers might need this information.
        /// </summary>
        public int SubStreamGopSize { get => _SubStreamGopSize; set => _SubStreamGopSize = value; }
        /// <summary>
        /// Jitter in milliseconds of the mainstream.
        /// Some media consumers might need this information.
        /// </summary>
        public int SubStreamJitterMs { get => _SubStreamJitterMs; set => _SubStreamJitterMs = value; }
        /// <summary>
        /// Amount of cached video images.
        /// </summary>
        public int CacheSizeKb { get => _CacheSizeKb; set => _CacheSizeKb = value; }
        /// <summary>
        /// Contains statuses of all recording streams.
        /// Key of BVector is RecordingStreamTypes.
        /// </summary>
        public Dictionary<RecordingStreamTypes, RecordingStreamStatus> RecordingStreamStatuses { get => _RecordingStreamStatuses; set => _RecordingStreamStatuses = value; }
        /// <summary>
        /// Contains notification history for this stream.
        /// </summary>
        public List<ChannelNotification> NotificationHistory { get => _NotificationHistory; set => _NotificationHistory = value; }
        /// <summary>
        /// Use this to display information in user interface what channel sreams are are currently recorded.
        /// </summary>
        public Dictionary<ChannelStreamType, List<int>> ActiveRecordingProfiles { get => _ActiveRecordingProfiles; set => _ActiveRecordingProfiles = value; }
        /// <summary>
        /// Information about analytics processing.
        /// </summary>
        public ChannelAnalyticsStatus AnalyticsStatus { get => _ChannelAnalyticsStatus; set => _ChannelAnalyticsStatus = value; }
        /// <summary>
        /// Channel is in a passive mode as a result of startup error that might be transient or may be resolved automatically later, for example, when license is extended.
        /// </summary>
        public bool IsPassiveMode { [return: MarshalAs(UnmanagedType.U1)] get => _IsPassiveMode; [param: MarshalAs(UnmanagedType.U1)] set => _IsPassiveMode = value; }
        /// <summary>
        /// Amount of active clients and recorders that receive live media data at the moment.
        /// This value can be used by clients to collect statistics about the most popular active cameras.
        /// </summary>
        public uint SubscriberCount { get => _SubscriberCount; set => _SubscriberCount = value; }
    }
}
