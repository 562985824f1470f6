/*
 * Holds a snapshot of analytics processing for one channel: detector and decoder settings and
 * results, timing averages, frame counters and frame rates. Every member is a plain field behind a
 * get/set property with no validation or derived values, so readers see exactly what a caller last
 * wrote. Only Enabled carries marshalling attributes, and the rest use default interop handling.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Contains status information about analytics processing.
/// </summary>
namespace CentralServer
{
    public class ChannelAnalyticsStatus
    {
        private bool _Enabled;
        private int _DetectorResult;
        private string _DetectorDevice;
        private int _RequestedDetectionRate;
        private int _ActualDetectionRate;
        private int _AverageDetectionTime;
        private int _AverageProcessingTime;
        /// <summary>
        /// The counters are unsigned, so they can never hold a negative value.
        /// </summary>
        private uint _ProcessedFrameCount;
        private uint _SkippedFrameCount;
        /// <summary>
        /// These rates are stored separately from the counters above, and nothing here computes one
        /// from the other, so whoever fills this object must keep them consistent.
        /// </summary>
        private double _ProcessedFrameRate;
        private double _SkippedFrameRate;
        private double _DetectedFrameRate;
        private int _DecoderResult;
        private string _DecoderDevice;
        private ImageCodec _DecoderImageType;
        private int _AverageDecodingTime;

        /// <summary>
        /// The U1 attributes on the getter's return and the setter's parameter make this bool cross
        /// a native boundary as a single byte instead of the default four-byte BOOL, so the native
        /// side must use a one-byte type.
        /// </summary>
        public bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get => _Enabled; [param: MarshalAs(UnmanagedType.U1)] set => _Enabled = value; }
        public int DetectorResult { get => _DetectorResult; set => _DetectorResult = value; }
        public string DetectorDevice { get => _DetectorDevice; set => _DetectorDevice = value; }
        public int RequestedDetectionRate { get => _RequestedDetectionRate; set => _RequestedDetectionRate = value; }
        public int ActualDetectionRate { get => _ActualDetectionRate; set => _ActualDetectionRate = value; }
        public int AverageDetectionTime { get => _AverageDetectionTime; set => _AverageDetectionTime = value; }
        public int AverageProcessingTime { get => _AverageProcessingTime; set => _AverageProcessingTime = value; }
        /// <summary>
        /// Number of frames that have been already processed (not skipped) at least once by the analytics processor for this stream.
        /// </summary>
        public uint ProcessedFrameCount { get => _ProcessedFrameCount; set => _ProcessedFrameCount = value; }
        /// <summary>
        /// Number of frames that have been skipped (because analytics processor is busy).
        /// </summary>
        public uint SkippedFrameCount { get => _SkippedFrameCount; set => _SkippedFrameCount = value; }
        public double ProcessedFrameRate { get => _ProcessedFrameRate; set => _ProcessedFrameRate = value; }
        public double SkippedFrameRate { get => _SkippedFrameRate; set => _SkippedFrameRate = value; }
        public double DetectedFrameRate { get => _DetectedFrameRate; set => _DetectedFrameRate = value; }
        public int DecoderResult { get => _DecoderResult; set => _DecoderResult = value; }
        public string DecoderDevice { get => _DecoderDevice; set => _DecoderDevice = value; }
        public ImageCodec DecoderImageType { get => _DecoderImageType; set => _DecoderImageType = value; }
        public int AverageDecodingTime { get => _AverageDecodingTime; set => _AverageDecodingTime = value; }
    }
}
