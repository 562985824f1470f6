/*
 * Owns an unmanaged external user group record and frees it from Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public class ExternalUserGroupHandle : IDisposable
	{
		protected unsafe CentralServer.CExternalUserGroup* m_pData;

		private unsafe void ReleaseData()
		{
			CentralServer.CExternalUserGroup* data = this.m_pData;
			if (data != null)
			{
				// The record's contents are destroyed before its 20-byte block is deleted, and
				// m_pData is then nulled so later calls do nothing.
				Module1.DestroyExternalUserGroup(data);
				Module1.delete((void*)data, 20u);
				this.m_pData = null;
			}
		}

		~ExternalUserGroupHandle()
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
