/*
 * Holds the per-session objects of a server connection (an admin session, audit journal, client
 * and statistics handle) and releases them together. InternalDispose tears down the three managed
 * parts once and detaches the statistics interface. Dispose then adds a final release of the
 * statistics handle that runs even if that teardown throws.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer.Audit;
using VMS.Shared;

namespace CentralServer.ServerConnection
{
	public class Modules : IDisposable
    {
		#region Fields

		private int _sessionErrorCode;
        private AdminSession _adminSession;
        private AuditJournal _auditJournal;
        private CentralServerClient _centralServerClient;

        internal readonly CentralServerStatisticsHandle m_pStatistics = new CentralServerStatisticsHandle();

		private bool _disposed;

		#endregion

		internal unsafe void InternalDispose()
		{
			if (!this._disposed)
			{
				this._centralServerClient?.InternalDispose();
				this._adminSession?.InternalDispose();
				this._auditJournal?.InternalDispose();
				// Attach(null) releases the current interface and leaves the handle empty, so the
				// later m_pStatistics.Dispose finds nothing left to release.
				if (m_pStatistics.op_Explicit())
				{
					this.m_pStatistics.Attach(null);
				}

				this._disposed = true;
			}
		}

		#region Properties

		public int SessionErrorCode
		{
			get => this._sessionErrorCode;
			set => this._sessionErrorCode = value;
		}

		public AdminSession AdminSession
		{
			get => this._adminSession;
			set => this._adminSession = value;
		}

		public AuditJournal AuditJournal
		{
			get => this._auditJournal;
			set => this._auditJournal = value;
		}

		public CentralServerClient Client
		{
			get => this._centralServerClient;
			set => this._centralServerClient = value;
		}

		#endregion

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					m_pStatistics.Dispose();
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
