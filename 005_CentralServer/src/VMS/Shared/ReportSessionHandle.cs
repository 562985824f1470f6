/*
 * Owns one COM reference to a report session interface; it starts null and is released at most
 * once by Release, Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public partial class ReportSessionHandle : IDisposable
	{
		private unsafe DVRServerCentral.IReportSession* m_pInterface;

		public unsafe ReportSessionHandle()
		{
			this.m_pInterface = null;
		}

		~ReportSessionHandle()
		{
			this.Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			this.Release();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			DVRServerCentral.IReportSession* p = m_pInterface;
			if (p != null)
			{
				// The field is cleared before Marshal.Release so a repeated call finds null and
				// skips the release.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
