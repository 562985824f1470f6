/*
 * Holds one server statistic interface pointer. Attach swaps in a new one after releasing the old,
 * and Dispose, the finalizer or Release drop the reference through Marshal.Release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class ServerStatisticHandle : IDisposable
    {
		private unsafe IServerStatistic* m_pValue;

		public unsafe ServerStatisticHandle()
        {
            m_pValue = null;
        }

		~ServerStatisticHandle() => Dispose(false);

		public unsafe void Attach(IServerStatistic* pValue)
		{
			this.Release();
			this.m_pValue = pValue;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Implicit()
        {
            // True while a pointer is held; false before any Attach and after Release.
            return this.m_pValue != null;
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

		public unsafe void Release()
		{
			IServerStatistic* p = m_pValue;
			if (p != null)
			{
				// Cleared first so that a repeated Release does nothing.
				m_pValue = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
    }
}
