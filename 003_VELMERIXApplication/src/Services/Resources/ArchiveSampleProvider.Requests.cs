using System;
using System.Collections.Generic;
using System.Drawing;
using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Requests single pictures of archive tracks. 005 has the native sample provider's sink,
	/// result and handle only, no request: each request is answered, on the domain's dispatcher, as
	/// finding no data (ErrorNoData, no picture), as the empty archive of the server stand-in
	/// would.
	/// </summary>
	public class ArchiveSampleProvider : IArchiveSampleProvider
	{
		private readonly HashSet<int> _requests = new HashSet<int>();
		private int _cookie;

		public int RequestSample(SampleRequestCompletedCallback callback, ArchiveTrack track, DateTime time,
			ArchiveSampleProviderRequestFlags flags = default(ArchiveSampleProviderRequestFlags), Size? resolution = null,
			VcaDrawableSettings vcaDrawableSettings = null)
		{
			int cookie = ++_cookie;
			_requests.Add(cookie);
			Domains.CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
			{
				if (_requests.Remove(cookie))
					callback(cookie, ArchiveSampleProviderResultStatus.ErrorNoData, null, DateTime.MinValue);
			}));
			return cookie;
		}

		public void AbortRequest(int cookie)
		{
			_requests.Remove(cookie);
		}
	}
}
