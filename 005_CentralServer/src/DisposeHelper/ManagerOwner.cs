/*
 * Owns a native manager pointer and frees it once, whether released through InternalDispose,
 * Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLists;

namespace DisposeHelper
{
	internal class ManagerOwner : IInternalDispose, IDisposable
    {
		private object m_Lock;
		private unsafe NativeManager* m_pManager;

		~ManagerOwner() => Dispose(false);

		public virtual unsafe void InternalDispose()
		{
			NativeManager* pManager = null;
			lock (m_Lock)
			{
				// Taking the pointer and clearing the field under the lock gives only one caller a
				// non-null pointer. The dispose list therefore runs, and the memory is deleted,
				// once even under concurrent calls.
				pManager = this.m_pManager;
				this.m_pManager = null;
			}

			if (pManager != null)
			{
				NativeModule.CallOnDisposeList(pManager);
				NativeModule.Delete((void*)pManager, 60u);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			InternalDispose();
		}

		public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
