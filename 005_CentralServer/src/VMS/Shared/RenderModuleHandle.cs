/*
 * Holds one render module pointer. Attach releases any held module and stores the new one,
 * op_Implicit reports whether one is held, and Release or Dispose hand back the reference through
 * Marshal.Release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class RenderModuleHandle : IDisposable
	{
		private unsafe VideoClient.IRenderModule* m_pValue;

		public unsafe RenderModuleHandle()
		{
			m_pValue = null;
		}

		public unsafe void Attach(VideoClient.IRenderModule* pValue)
		{
			Release();
			m_pValue = pValue;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Implicit()
		{
			// True only after Attach with a non-null pointer and before the next Release.
			return m_pValue != null;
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
			VideoClient.IRenderModule* p = m_pValue;
			if (p != null)
			{
				m_pValue = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
