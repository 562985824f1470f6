/*
 * Owns an unmanaged external user record and frees it once, from Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public class ExternalUserHandle : IDisposable
	{
		protected unsafe CentralServer.CExternalUser* m_pData;

		private unsafe void ReleaseData()
		{
			CentralServer.CExternalUser* data = this.m_pData;
			if (data != null)
			{
				// Contents are destroyed before the 40-byte block is freed; nulling m_pData
				// afterwards makes repeat calls no-ops and leaves the ExternalUser getters with
				// nothing to read.
				Module1.DestroyExternalUser(data);
				Module1.delete((void*)data, 40u);
				this.m_pData = null;
			}
		}

		~ExternalUserHandle()
		{
			this.Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			this.ReleaseData();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
