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
