/*
 * View port callbacks for frame info, recording and stream status, substream lists and the current
 * substream, render modes, digital PTZ status and GPS position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using Quanelin.DomainResources;

namespace Quanelin
{
    public interface IManagedViewPortNotificationHandler
    {
        /// <summary>
        /// The bool parameters here use MarshalAs U1, a single byte instead of the 4-byte default.
        /// </summary>
        void OnInfo(DateTime time, ImageCodec codec, Size imageSize, [MarshalAs(UnmanagedType.U1)] bool motionStatus
            , RectangleF viewPortVideoRect);
        void OnStatus([MarshalAs(UnmanagedType.U1)] bool recordingStatus, int recordingError
            , int mainStreamBitrate, double mainStreamFps, int subStreamBitrate, double subStreamFps);

        void OnSubstreamListUpdated(List<SubstreamInfo> list);
        void OnCurrentSubstreamUpdated(SubstreamInfo substream);
        void OnRenderModeListUpdated(RenderModeInfoEventArgs args);
        void OnDigitalPtzStatusUpdated(DigitalPtzStatusEventArgs args);
        void OnGpsPositionInfo(GpsPositionInfo args);
    }
}
