/*
 * Declares a request for a track's image near a given time whose result arrives through a
 * callback; the returned cookie identifies it there and in AbortRequest.
 */
using System;
using System.Windows.Media;
using Quanelin;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    public delegate void SampleRequestCompletedCallback(int cookie, ArchiveSampleProviderResultStatus status, ImageSource imageSource, DateTime imageTime);

    public interface IArchiveSampleProvider
    {
        int RequestSample(SampleRequestCompletedCallback callback, ArchiveTrack track, DateTime time);
        void AbortRequest(int cookie);
    }
}
