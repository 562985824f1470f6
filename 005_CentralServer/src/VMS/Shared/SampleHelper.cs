/*
 * Pairs a finalizable holder for a native sample-helper COM pointer with a managed SampleHelper
 * that disposes it. Explicit disposal of SampleHelper disposes the holder; otherwise the holder's
 * finalizer releases the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using VMS.Shared;

namespace VMS.Shared
{
	public unsafe partial class NativeSampleHelper: IDisposable
	{
		private Srv.ISampleHelper* m_pInterface;

		~NativeSampleHelper()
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

		/// <summary>
		/// The field is cleared before Marshal.Release, so a repeated call, such as Dispose after
		/// an explicit Release, finds null and lowers the count only once.
		/// </summary>
		public unsafe void Release()
		{
			Srv.ISampleHelper* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}

namespace Quanelin
{
	public class SampleHelper: IDisposable
	{
		readonly NativeSampleHelper _sampleHelper;

		public void Initialize()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_sampleHelper.Dispose();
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
