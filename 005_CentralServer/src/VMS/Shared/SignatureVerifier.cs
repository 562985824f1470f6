/*
 * Keeps a native signature-verifier COM pointer in a finalizable holder owned by the managed
 * SignatureVerifier. The holder's Release clears the field before calling Marshal.Release, so a
 * second call does nothing. SignatureVerifier releases the holder only through explicit disposal;
 * otherwise the holder's finalizer does.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using VMS.Shared;

namespace VMS.Shared
{
	public unsafe partial class NativeSignatureVerifier: IDisposable
	{
		private Srv.Signature.ISignatureVerifier* m_pInterface;

		public NativeSignatureVerifier()
		{
			m_pInterface = null;
		}

		~NativeSignatureVerifier()
		{
			Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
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
			Srv.Signature.ISignatureVerifier* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}

namespace Quanelin.Signature
{
	public class SignatureVerifier: IDisposable
	{
		/// <summary>
		/// The holder is created with the verifier, so Dispose has it to dispose even if Initialize
		/// is never called.
		/// </summary>
		readonly NativeSignatureVerifier _internalVerifier = new NativeSignatureVerifier();

		public void Initialize()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_internalVerifier.Dispose();
			}
		}

		public void Dispose()
		{
			((Action)(() =>
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}))();
		}
	}
}
