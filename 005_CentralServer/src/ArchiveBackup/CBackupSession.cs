using System;

namespace ArchiveBackup
{
	/// <summary>
	/// The native client library's backup session. ArchiveBackupSession's field of it stays null,
	/// so nothing creates one: only the members that ArchiveBackupSession calls are declared.
	/// </summary>
	public class CBackupSession : IDisposable
	{
		public void SetEncryptionCipher(Encryption.Cipher cipher)
		{
		}

		public void RequestStatistic()
		{
		}

		public void RequestDownload()
		{
		}

		public void RequestCreateFiles()
		{
		}

		public void WaitForOperationEnd()
		{
		}

		public void RequestStop()
		{
		}

		public void Dispose()
		{
		}
	}
}
