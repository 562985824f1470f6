/*
 * Holds one native control panel interface pointer, starting null, with op_Explicit reporting
 * whether it is set and Release, Dispose or the finalizer dropping its COM reference.
 */
using System;

namespace VMS.Shared
{
	public partial class ControlPanelHandle : IDisposable
	{
		private unsafe Srv.IControlPanel* m_pInterface;

		public unsafe ControlPanelHandle()
		{
			m_pInterface = null;
		}

		public unsafe Srv.IControlPanel* GetPtr()
		{
			return m_pInterface;
		}

		public unsafe bool op_Explicit()
		{
			return m_pInterface != null;
		}

		protected virtual void Dispose(bool disposing)
		{
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize((object)this);
		}

		~ControlPanelHandle()
		{
			Dispose(false);
		}

		public unsafe void Release()
		{
			// The pointer is nulled before release so the reference is dropped at most once.
			Srv.IControlPanel* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
