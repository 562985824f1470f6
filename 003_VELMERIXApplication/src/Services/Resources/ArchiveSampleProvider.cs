/*
 * Requests an image sample of an archive track at a time, with optional flags, resolution and VCA
 * drawing settings. The returned int cookie identifies the request to the completion callback and
 * to AbortRequest.
 */
using System;
using System.Drawing;
using System.Windows.Media;

namespace VELMERIX.Application.Services.Resources {
    public interface IArchiveSampleProvider {
		int RequestSample(SampleRequestCompletedCallback callback, ArchiveTrack track,
			DateTime time, Quanelin.ArchiveSampleProviderRequestFlags flags = default(Quanelin.ArchiveSampleProviderRequestFlags),
			Size? resolution = null, Quanelin.VcaDrawableSettings vcaDrawableSettings = null);
		void AbortRequest(int cookie);
    }
	
	public delegate void SampleRequestCompletedCallback(int cookie, Quanelin.ArchiveSampleProviderResultStatus status, ImageSource imageSource, DateTime imageTime);
}
