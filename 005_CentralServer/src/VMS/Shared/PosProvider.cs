/*
 * Two wrappers own native pointers, one to a POS provider sink and one to a POS provider
 * interface, and give them up through the same pattern: every dispose path calls Release, which
 * clears the field and then drops the held reference with Marshal.Release. A second Dispose or
 * Release finds the field null and returns without releasing again.
 */
using System;
using VMS.Shared;
using Quanelin.ExternalData;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Versioning;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace VMS.Shared
{
	public partial class NativePosProviderSink : IDisposable
	{
		private unsafe CPosProviderSink* m_pInterface = null;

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
			CPosProviderSink* p = m_pInterface;
			// The pointer is copied, then the field is nulled, then the reference is released, so
			// it is given back at most once per held pointer.
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}

	public partial class NativePosProvider : IDisposable
	{
		private unsafe global::Srv.ExternalData.IPosProvider* m_pInterface = null;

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
			Srv.ExternalData.IPosProvider* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
