/*
 * Holds one statistics interface pointer and releases it through Marshal.Release, whether Attach
 * replaces it, Dispose is called or the finalizer runs.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class CentralServerStatisticsHandle : IDisposable
    {
		private unsafe DVRServerCentral.ICentralServerStatistics* m_pInterface;

		public unsafe CentralServerStatisticsHandle()
        {
            m_pInterface = null;
        }

		~CentralServerStatisticsHandle() => Dispose(false);

		public unsafe DVRServerCentral.ICentralServerStatistics* GetPtr()
			=> this.m_pInterface;

		public unsafe void Attach(DVRServerCentral.ICentralServerStatistics* pValue)
		{
			// Releases the interface held so far before storing the new one; passing null just
			// empties the handle.
			this.Release();
			this.m_pInterface = pValue;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Explicit()
			=> this.m_pInterface != null;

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

		public unsafe void Release()
		{
			DVRServerCentral.ICentralServerStatistics* p = m_pInterface;
			if (p != null)
			{
				// The field is cleared before Marshal.Release, so a second Release or Dispose
				// finds null and does not decrement the reference count again.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
    }
}
