/*
 * Holds one native map status handler wrapper pointer, starting null; GetPtr and
 * op_MemberSelection return it, and Release, Dispose or the finalizer drop its COM reference once.
 */
using System;

namespace VMS.Shared
{
	public partial class MapStatusHandlerWrapper : IDisposable
	{
		private unsafe Srv.CMapStatusHandlerWrapper* m_pInterface;

		public unsafe MapStatusHandlerWrapper()
		{
			m_pInterface = null;
		}

		public unsafe Srv.CMapStatusHandlerWrapper* GetPtr()
		{
			return m_pInterface;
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

		~MapStatusHandlerWrapper()
		{
			Dispose(false);
		}

		public unsafe void Release()
		{
			// Clearing the field before Marshal.Release makes repeat calls do nothing.
			Srv.CMapStatusHandlerWrapper* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe Srv.CMapStatusHandlerWrapper* op_MemberSelection()
		{
			return m_pInterface;
		}
	}
}
