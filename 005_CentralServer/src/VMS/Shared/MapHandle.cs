/*
 * Holds one native map interface pointer, starting null, returned by GetPtr and released once
 * through Marshal.Release on Dispose, finalization or Release.
 */
using System;

namespace VMS.Shared
{
	public partial class MapHandle : IDisposable
	{
		private unsafe Srv.IMap* m_pInterface;

		public unsafe MapHandle()
		{
			m_pInterface = null;
		}

		public unsafe Srv.IMap* GetPtr()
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

		~MapHandle()
		{
			Dispose(false);
		}

		public unsafe void Release()
		{
			// Nulling the field first keeps a later call from releasing again.
			Srv.IMap* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
