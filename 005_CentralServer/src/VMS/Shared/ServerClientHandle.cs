/*
 * Holds one server client pointer. GetPtr exposes it so callers can compare it with an incoming
 * pointer, and Release or Dispose return the reference through Marshal.Release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class ServerClientHandle : IDisposable
	{
		private unsafe DVRServerCentral.ICSServerClient* m_pInterface;

		public unsafe ServerClientHandle()
		{
			m_pInterface = null;
		}

		public unsafe DVRServerCentral.ICSServerClient* GetPtr()
		{
			return m_pInterface;
		}

		/// <summary>
		/// The client already held is released before pValue is stored; attaching null only
		/// releases.
		/// </summary>
		public unsafe void Attach(DVRServerCentral.ICSServerClient* pValue)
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
			DVRServerCentral.ICSServerClient* p = m_pInterface;
			if (p != null)
			{
				// Cleared before the release call, so a second Release finds null and does
				// nothing.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
