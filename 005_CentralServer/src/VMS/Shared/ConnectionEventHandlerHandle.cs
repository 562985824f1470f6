/*
 * Holds one reference-counted native event handler pointer and gives it up through
 * Marshal.Release. GetPtr and op_MemberSelection both return the raw pointer, and Dispose on
 * either path releases it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class ConnectionEventHandlerHandle : IDisposable
	{
		private unsafe CNativeConnectionEventHandler* m_pInterface;

		public unsafe ConnectionEventHandlerHandle()
		{
			m_pInterface = null;
		}

		public unsafe CNativeConnectionEventHandler* GetPtr()
		{
			return m_pInterface;
		}

		public unsafe CNativeConnectionEventHandler* op_MemberSelection()
		{
			return m_pInterface;
		}

		/// <summary>
		/// The handler already held is released before pValue is stored; attaching null only
		/// releases.
		/// </summary>
		public unsafe void Attach(CNativeConnectionEventHandler* pValue)
		{
			Release();
			m_pInterface = pValue;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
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
			CNativeConnectionEventHandler* p = m_pInterface;
			if (p != null)
			{
				// The field is cleared before Marshal.Release, so a second Release, or Dispose
				// after Release, finds null and does nothing.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
