/*
 * Owns a ReportSessionHandle and disposes it when Dispose() is called; with no finalizer here, the
 * handle's own finalizer covers a missed Dispose.
 */
namespace CentralServer
{
	using System;
	using System.Runtime.ExceptionServices;
	using VMS.Shared;

	public class ReportSession : IDisposable
	{
		internal readonly ReportSessionHandle m_pReportSession;
		
		public void Reset()
		{
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					((IDisposable)this.m_pReportSession).Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
