using System;
using System.Threading;

namespace Quanelin
{
	/// <summary>
	/// Asks a server for the picture (sample) of an archive track at a time; each answer goes to the
	/// sink under the cookie RequestSample returned. The server's archive holds no samples, so each
	/// request is answered ErrorNoData at once.
	/// </summary>
	public class ArchiveSampleProvider : IDisposable
	{
		private readonly IArchiveSampleProviderSink _sink;

		private int _lastCookie;

		public ArchiveSampleProvider(IArchiveSampleProviderSink sink)
		{
			_sink = sink;
		}

		public unsafe int RequestSample(Domain domain, DomainResources.ArchiveTrack track, DateTime time, DomainResources.ArchiveTrackStreams streams)
		{
			int cookie = Interlocked.Increment(ref _lastCookie);
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain.GetNative());
			object[] samples = NativeModule.ReadServerReply(reply => server.Request(VMSServer.RequestKind.Archive, reply));
			if (samples.Length != 0)
			{
				throw new NotSupportedException("The server stand-in holds no recordings.");
			}
			_sink.OnResultCompleted(cookie, new ArchiveSampleProviderResult { Status = ArchiveSampleProviderResultStatus.ErrorNoData, SampleTime = time });
			return cookie;
		}

		/// <summary>
		/// Every request is answered before RequestSample returns, so none is left to abort.
		/// </summary>
		public void AbortRequest(int cookie)
		{
		}

		public void Dispose()
		{
		}
	}
}
