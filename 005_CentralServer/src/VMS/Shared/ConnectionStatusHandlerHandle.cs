/*
 * Owns one reference to a native connection status handler wrapper and releases it with
 * Marshal.Release, nulling the field first so later calls do nothing. It offers the raw pointer
 * through both GetPtr and op_MemberSelection.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Srv;

namespace VMS.Shared
{
    public partial class ConnectionStatusHandlerHandle : IDisposable
	{
		private unsafe CConnectionStatusHandlerWrapper* m_pInterface;

		private void ReleaseOnDispose()
		{
			Release();
		}

		private void ReleaseOnFinalize()
		{
			Release();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseOnDispose();
				return;
			}
			ReleaseOnFinalize();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		public unsafe ConnectionStatusHandlerHandle()
		{
			m_pInterface = null;
		}

		public unsafe CConnectionStatusHandlerWrapper* GetPtr()
		{
			return m_pInterface;
		}

		/// <summary>
		/// Reports whether a wrapper pointer is held: it returns false before a pointer is stored
		/// and after Release.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Explicit()
		{
			return (nint)m_pInterface != 0;
		}

		public unsafe void Release()
		{
			CConnectionStatusHandlerWrapper* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		/// <summary>
		/// Returns the same pointer as GetPtr; StreamReader adds a byte offset to it to reach the
		/// handler list.
		/// </summary>
		public unsafe CConnectionStatusHandlerWrapper* op_MemberSelection()
		{
			return m_pInterface;
		}
	}
}
