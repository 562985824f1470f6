/*
 * Owns a block of native memory sized for NativeDataHandle, which derived device classes use to
 * keep their native device. The constructor allocates the block and ReleaseData frees it; Dispose
 * calls ReleaseData on both paths.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class NativeDeviceBase : IDisposable
	{
		protected unsafe NativeLists.NativeDataHandle* m_pData;

		internal unsafe NativeLists.NativeDataHandle* GetData()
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

		protected unsafe NativeDeviceBase()
		{
			m_pData = (NativeLists.NativeDataHandle*)NativeRecord.Allocate(sizeof(NativeLists.NativeDataHandle), 72);
		}

		private unsafe void ReleaseData()
		{
			NativeLists.NativeDataHandle* p = m_pData;
			if (p != null)
			{
				// Nulled before freeing, so the block is freed at most once; Free gets the same
				// size and second argument that Allocate was given.
				m_pData = null;
				NativeRecord.Free(p, sizeof(NativeLists.NativeDataHandle), 72);
			}
		}
	}
}
