/*
 * Per-stream bit mask for archive tracks, with group masks for video, audio and all streams.
 */
using System;

namespace Quanelin.DomainResources
{
    // NOTE: stream ids must correspond to ATL::MediaRecordingTrackStreams::Identifier values
    [Flags]
    public enum ArchiveTrackStreams
    {
        None = 0x00,
        Video1 = 0x01,
        Video2 = 0x02,
        Video3 = 0x04,
        Video4 = 0x08,
        Video5 = 0x10,
        Motion = 0x20,
        Audio = 0x40,
        VCA = 0x100,
        Audio2 = 0x200,
        ExternalData = 0x400,

        /// <summary>
        /// Video1 to Video5 give 0x1F; AudioStreams is 0x40 | 0x200 = 0x240.
        /// </summary>
        VideoStreams = Video1 | Video2 | Video3 | Video4 | Video5,
        AudioStreams = Audio | Audio2,

        /// <summary>
        /// 0x1F | 0x20 | 0x240 | 0x100 | 0x400 = 0x77F; bit 0x80 belongs to no member.
        /// </summary>
        All = VideoStreams | Motion | AudioStreams | VCA | ExternalData,
    }
}
