/*
 * Owns one COM reference to a data source receiver interface and releases it once, from Release,
 * Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public partial class DataReceiverHandle : IDisposable
	{
		private unsafe DVRServerCentral.ICSDataSourceDataReceiver* m_pInterface;

		public unsafe DVRServerCentral.ICSDataSourceDataReceiver* GetPtr()
		{
			return this.m_pInterface;
		}

		~DataReceiverHandle()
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
			DVRServerCentral.ICSDataSourceDataReceiver* p = m_pInterface;
			if (p != null)
			{
				// Clearing the field before Marshal.Release makes a repeat call a no-op, so an
				// explicit Release followed by Dispose or finalization does not release twice.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
