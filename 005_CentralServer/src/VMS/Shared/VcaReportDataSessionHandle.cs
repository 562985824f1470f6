/*
 * Holds one native VCA report data session pointer, starting null; op_Explicit reports whether it
 * is set, and Release, Dispose or the finalizer drop its COM reference.
 */
using System;

namespace VMS.Shared
{
	public partial class VcaReportDataSessionHandle : IDisposable
	{
		private unsafe Srv.IVcaReportDataSession* m_pInterface;

		public unsafe VcaReportDataSessionHandle()
		{
			m_pInterface = null;
		}

		public unsafe bool op_Explicit()
		{
			return m_pInterface != null;
		}

		protected virtual void Dispose(bool disposing)
		{
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize((object)this);
		}

		~VcaReportDataSessionHandle()
		{
			Dispose(false);
		}

		public unsafe void Release()
		{
			// Because the field is nulled first, only the first release call reaches
			// Marshal.Release.
			Srv.IVcaReportDataSession* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
