/*
 * Owns a native connection object. Attach, op_Assign, Dispose and the finalizer each destroy and
 * delete the object currently held before letting go of it. op_MemberSelection hands out the raw
 * pointer for direct native calls.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer.ServerConnection._Details;

namespace VMS.Shared
{
	public partial class ConnectionImplHandle : IDisposable
    {
		private unsafe ConnectionImpl* m_pValue;

		public unsafe ConnectionImplHandle(ConnectionImpl* pValue)
        {
            // The field is cleared first so the following Release finds null and does nothing; the
            // new pointer is then stored without being destroyed.
            m_pValue = null;
            Release();
            m_pValue = pValue;
        }

		~ConnectionImplHandle() => Dispose(false);

		public unsafe void Attach(ConnectionImpl* pValue)
		{
			this.Release();
			this.m_pValue = pValue;
		}

		public unsafe void Release()
		{
			ConnectionImpl* pValue = m_pValue;
			if (pValue != null)
			{
				NativeModule.DestroyConnectionImpl(pValue);
				NativeModule.Delete((void*)pValue, 12u);
				this.m_pValue = null;
			}
		}

		public unsafe ConnectionImpl* op_MemberSelection()
		{
			return m_pValue;
		}

		public unsafe void op_Assign(ConnectionImpl* pValue)
		{
			Release();
			m_pValue = pValue;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			Release();
		}

		public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
