using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using VMS.Shared;

namespace Quanelin.ExternalData
{
	/// <summary>
	/// Owns a native provider and its sink, and releases both when disposed.
	/// </summary>
	public class PosProvider: IDisposable
	{
		readonly NativePosProviderSink _sink;
		readonly NativePosProvider _provider;

		/// <summary>
		/// Asks the track's domain for the receipt lines of the request. The connection layer has
		/// no POS request, so the request ends at
		/// once: the sink hears one completed response with E_NOTIMPL and no lines.
		/// </summary>
		public PosProvider(Domain domain, DomainResources.ArchiveTrack track, PosProviderRequest request, IPosProviderSink sink)
		{
			_sink = new NativePosProviderSink();
			_provider = new NativePosProvider();
			sink.OnResponseReceived(this, new PosProviderResponse { Result = unchecked((int)0x80004001), IsCompleted = true });
		}

		public void Initialize()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The provider goes first so it stops calling into the sink before the sink is
					// released.
					_provider.Dispose();
				}
				finally
				{
					_sink.Dispose();
				}
			}
		}

		public void Dispose()
		{
			((Action)(() =>
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}))();
		}
	}
}
