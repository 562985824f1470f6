/*
 * Holds one native channel interface pointer, starting null, and releases its COM reference on
 * Dispose, finalization or Release; GetPtr returns the pointer without adding a reference.
 */
using System;

namespace VMS.Shared
{
	public partial class ChannelHandle : IDisposable
	{
		private unsafe Srv.IChannel* m_pInterface;

		public unsafe ChannelHandle()
		{
			m_pInterface = null;
		}

		public unsafe Srv.IChannel* GetPtr()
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

		~ChannelHandle()
		{
			Dispose(false);
		}

		public unsafe void Release()
		{
			// Clearing the field first makes repeated Release calls no-ops.
			Srv.IChannel* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
