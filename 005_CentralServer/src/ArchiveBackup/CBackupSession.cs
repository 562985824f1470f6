using System;
using System.Threading;

namespace ArchiveBackup
{
	/// <summary>
	/// The native client library's backup session over the server's archive (the server
	/// stand-in's archive requests): statistics, download and file creation are requests of the
	/// session, one at a time; WaitForOperationEnd blocks until the current one has ended.
	/// </summary>
	public class CBackupSession : IDisposable
	{
		private readonly ManualResetEvent _operationEnd = new ManualResetEvent(true);

		private VMSServer.IRequestSession _session;

		private Encryption.Cipher _cipher;

		internal CBackupSession(VMSServer.IRequestSession session)
		{
			_session = session;
		}

		/// <summary>The cipher of the files the session creates.</summary>
		public void SetEncryptionCipher(Encryption.Cipher cipher)
		{
			_cipher = cipher;
		}

		public void RequestStatistic()
		{
			Send();
		}

		public void RequestDownload()
		{
			Send();
		}

		public void RequestCreateFiles()
		{
			Send();
		}

		public void WaitForOperationEnd()
		{
			_operationEnd.WaitOne();
		}

		public void RequestStop()
		{
			Session.Cancel();
		}

		private VMSServer.IRequestSession Session
		{
			get
			{
				if (_session == null)
				{
					throw new ObjectDisposedException(nameof(CBackupSession));
				}
				return _session;
			}
		}

		private void Send()
		{
			VMSServer.IRequestSession session = Session;
			_operationEnd.Reset();
			try
			{
				NativeModule.ReadServerReply(session.Send);
			}
			finally
			{
				_operationEnd.Set();
			}
		}

		public void Dispose()
		{
			_session?.Cancel();
			_session = null;
			_operationEnd.Set();
		}
	}
}
