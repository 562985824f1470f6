/*
 * Owns a native block sized for NativeManagerDataHandle, which derived managers use to keep their
 * native manager. The constructor allocates it and ReleaseData frees it when Dispose runs on
 * either path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class NativeDeviceManagerBase : IDisposable
	{
		protected unsafe NativeLists.NativeManagerDataHandle* m_pData;

		internal unsafe NativeLists.NativeManagerDataHandle* GetData()
		{
			return m_pData;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			ReleaseData();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected unsafe NativeDeviceManagerBase()
		{
			m_pData = (NativeLists.NativeManagerDataHandle*)NativeRecord.Allocate(sizeof(NativeLists.NativeManagerDataHandle), 4);
		}

		private unsafe void ReleaseData()
		{
			NativeLists.NativeManagerDataHandle* p = m_pData;
			if (p != null)
			{
				// Nulled first so a repeated call skips the free, which must receive the same size
				// and second argument as the Allocate call.
				m_pData = null;
				NativeRecord.Free(p, sizeof(NativeLists.NativeManagerDataHandle), 4);
			}
		}
	}
}
