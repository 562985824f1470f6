using System;
using System.Drawing;
using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Requests single pictures of archive tracks through the motion explorer's provider (over 005's
	/// <see cref="Quanelin.ArchiveSampleProvider"/>), which reads a track's whole sample: the flags,
	/// resolution and analytics drawing are not part of 005's request.
	/// </summary>
	public class ArchiveSampleProvider : IArchiveSampleProvider, IDisposable
	{
		private readonly Views.Layouts.MotionExplorer.ArchiveSampleProvider _provider = new Views.Layouts.MotionExplorer.ArchiveSampleProvider();

		public int RequestSample(SampleRequestCompletedCallback callback, ArchiveTrack track, DateTime time,
			ArchiveSampleProviderRequestFlags flags = default(ArchiveSampleProviderRequestFlags), Size? resolution = null,
			VcaDrawableSettings vcaDrawableSettings = null)
		{
			return _provider.RequestSample((cookie, status, imageSource, imageTime) => callback(cookie, status, imageSource, imageTime), track, time);
		}

		public void AbortRequest(int cookie)
		{
			_provider.AbortRequest(cookie);
		}

		public void Dispose()
		{
			_provider.Dispose();
		}
	}
}
