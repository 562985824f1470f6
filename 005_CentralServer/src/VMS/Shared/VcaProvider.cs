/*
 * Keeps two native COM pointers, a VCA provider and its sink, each in a finalizable holder, and a
 * managed VcaProvider that creates and owns both holders. Each holder releases its pointer once,
 * clearing the field first so that later calls find null.
 */
using System;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public unsafe partial class NativeVcaProviderSink : IDisposable
	{
		private Quanelin.Vca.CVcaProviderSink* m_pInterface;

		public NativeVcaProviderSink()
		{
			m_pInterface = null;
		}

		/// <summary>
		/// Runs Release when Dispose was never called; Dispose suppresses this finalizer.
		/// </summary>
		~NativeVcaProviderSink()
		{
			Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			Quanelin.Vca.CVcaProviderSink* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}

	public unsafe partial class NativeVcaProvider : IDisposable
	{
		private Srv.IVcaProvider* m_pInterface;

		public NativeVcaProvider()
		{
			m_pInterface = null;
		}

		~NativeVcaProvider()
		{
			Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			Srv.IVcaProvider* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}

namespace Quanelin.Vca
{
	using VMS.Shared;
	
	public class VcaProvider : IDisposable
	{
		readonly NativeVcaProviderSink _sink = new NativeVcaProviderSink();
		readonly NativeVcaProvider _provider = new NativeVcaProvider();

		public void Initialize()
		{
		}

		/// <summary>
		/// The provider is disposed before the sink, and the finally block makes sure the sink
		/// holder is disposed even if the provider's disposal throws. With disposing false nothing
		/// runs here, and the holders' finalizers release the pointers.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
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
