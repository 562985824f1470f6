/*
 * Holds one native pointer to a channel capabilities handler wrapper, starting null, and drops its
 * COM reference once through Marshal.Release on Dispose, on finalization or on an explicit
 * Release.
 */
using System;

namespace VMS.Shared
{
	public partial class ChannelCapabilitiesHandlerWrapper : IDisposable
	{
		private unsafe Srv.CChannelCapabilitiesChangedHandlerWrapper* m_pInterface;

		public unsafe ChannelCapabilitiesHandlerWrapper()
		{
			m_pInterface = null;
		}

		public unsafe Srv.CChannelCapabilitiesChangedHandlerWrapper* GetPtr()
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

		~ChannelCapabilitiesHandlerWrapper()
		{
			Dispose(false);
		}

		public unsafe void Release()
		{
			// The field is cleared before releasing, so a second Release or Dispose finds null and
			// does nothing.
			Srv.CChannelCapabilitiesChangedHandlerWrapper* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe Srv.CChannelCapabilitiesChangedHandlerWrapper* op_MemberSelection()
		{
			return m_pInterface;
		}
	}
}
