/*
 * Owns a VCA report data session handle; Dispose(true) calls Close and then, even if Close throws,
 * disposes the handle.
 */
using System;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace Quanelin
{
	public partial class VcaReportSession : IDisposable
	{
		internal readonly VcaReportDataSessionHandle m_pReportSession;

		public void Close()
		{
		}

		/// <summary>
		/// With disposing false nothing is done here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.Close();
				}
				finally
				{
					((IDisposable)this.m_pReportSession).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize((object)this);
		}
	}
}
