/*
 * Wraps a native decoded-sample COM pointer in a finalizable holder and gives each managed Sample
 * one such holder. Disposing the Sample first calls Force_Release, which releases the held
 * reference, and then disposes the holder. The holder calls Release again, finds the pointer
 * already cleared and does nothing. A Sample that is only finalized makes no native call itself;
 * the holder's own finalizer handles its pointer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public unsafe partial class NativeDecodedSample: IDisposable
	{
		private DVRCodecs.IDecodedSample* m_pInterface;

		public NativeDecodedSample()
		{
			m_pInterface = null;
		}

		~NativeDecodedSample()
		{
			Dispose(false);
		}

		/// <summary>
		/// Returns the raw pointer without adding a reference; after Release it returns null.
		/// </summary>
		public DVRCodecs.IDecodedSample* GetPtr()
		{
			return m_pInterface;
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
			DVRCodecs.IDecodedSample* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}

namespace Quanelin
{
	using VMS.Shared;

	public partial class Sample: IDisposable
	{
		readonly NativeDecodedSample _nativeSample = new NativeDecodedSample();

		void Force_Release()
		{
			_nativeSample.Release();
			Release();
		}

		/// <summary>
		/// The finalizer's part: the sample holds no native reference besides the wrapped one,
		/// which releases itself, so there is nothing more to release.
		/// </summary>
		void Release()
		{
		}

		~Sample()
		{
			Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Force_Release();
				}
				finally
				{
					_nativeSample.Dispose();
				}
			}
			else
			{
				Release();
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
