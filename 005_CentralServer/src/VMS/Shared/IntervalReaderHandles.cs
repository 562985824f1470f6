/*
 * Three thin owners of native interface pointers, each holding one reference in m_pInterface and
 * giving it up through Release. Both Dispose branches and the DisposeSelfManagedObjects and
 * DisposeUnmanagedObjects helpers all end in Release, so every way of tearing an object down does
 * the same thing. After the first Release the field is null, so repeated calls do nothing.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace VMS.Shared
{
	public partial class NativeIntervalStreamReaderHandle : IDisposable
	{
		private unsafe Quanelin.CIntervalStreamReaderHandlerWrapper* m_pInterface = null;

		void DisposeSelfManagedObjects()
		{
			Release();
		}


		/// <summary>
		/// Returns the stored pointer as is, with no added reference; after Release it returns
		/// null.
		/// </summary>
		public unsafe Quanelin.CIntervalStreamReaderHandlerWrapper* GetPtr()
		{
			return m_pInterface;
		}

		void DisposeUnmanagedObjects()
		{
			Release();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			Quanelin.CIntervalStreamReaderHandlerWrapper* p = m_pInterface;
			// The field is cleared before Marshal.Release decrements the native reference count,
			// so a second call finds null and does not release the same reference twice.
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}

	public partial class NativeStreamIntervalReader : IDisposable
	{
		private unsafe global::Srv.IStreamIntervalReader* m_pInterface = null;

		void DisposeSelfManagedObjects()
		{
			Release();
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Explicit()
		{
			// True while a native reader is held, false once Release has cleared it.
			return m_pInterface != null;
		}

		void DisposeUnmanagedObjects()
		{
			Release();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			Srv.IStreamIntervalReader* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}

	public partial class NativeMotionIntervalReader : IDisposable
	{
		private unsafe global::Srv.IMotionIntervalReader* m_pInterface = null;

		void DisposeSelfManagedObjects()
		{
			Release();
		}

		void DisposeUnmanagedObjects()
		{
			Release();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			Srv.IMotionIntervalReader* p = m_pInterface;
			// Same clear-then-release order as the other two wrappers.
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
