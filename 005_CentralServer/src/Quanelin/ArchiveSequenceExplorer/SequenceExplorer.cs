/*
 * Declares the argument types for frame-update and completion events of a sequence exploration. It
 * also declares disposable holders for two native COM pointers, and a SequenceExplorer that owns
 * one holder of each. Each holder's Release takes its pointer, clears the field and then calls
 * Marshal.Release. Its finalizer reaches the same Release, so the reference is dropped whether or
 * not Dispose is called. SequenceExplorer releases its holders only when disposed explicitly, the
 * site first.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows;
using VMS.Shared;

namespace Quanelin.ArchiveSequenceExplorer
{
	/// <summary>
	/// Each DateTime field starts at the default DateTime value, and Data stays null, until the
	/// sender sets them.
	/// </summary>
	public class SequenceExplorerFrameUpdateEventArgs
	{
		public SequenceExplorerStatus Status;

		public DateTime IntervalBeginning = new DateTime();

		public DateTime IntervalEnding = new DateTime();

		public DateTime Time = new DateTime();

		public byte[] Data;
	}

	public class SequenceExplorerExploredEventArgs
	{
		public SequenceExplorerStatus Status;
	}
}

namespace VMS.Shared
{
	public unsafe partial class NativeSequenceExplorer: IDisposable
	{
		private Srv.ArchiveSequenceExplorer.ISequenceExplorer* m_pInterface;

		public NativeSequenceExplorer()
		{
			m_pInterface = null;
		}

		~NativeSequenceExplorer()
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
			Srv.ArchiveSequenceExplorer.ISequenceExplorer* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}

	public unsafe partial class NativeSequenceExplorerSite: IDisposable
	{
		private Quanelin.ArchiveSequenceExplorer.CSequenceExplorerSite* m_pInterface;

		public NativeSequenceExplorerSite()
		{
			m_pInterface = null;
		}

		~NativeSequenceExplorerSite()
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
			Quanelin.ArchiveSequenceExplorer.CSequenceExplorerSite* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}

namespace Quanelin.ArchiveSequenceExplorer
{
	public class SequenceExplorer: IDisposable
	{
		readonly NativeSequenceExplorer _sequenceExplorer;
		readonly NativeSequenceExplorerSite _sequenceExplorerSite;

		public void Initialize()
		{
		}

		/// <summary>
		/// The finally block disposes the explorer holder even if disposing the site holder throws.
		/// With disposing false nothing runs here, and each holder is left to its own finalizer.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					_sequenceExplorerSite.Dispose();
				}
				finally
				{
					_sequenceExplorer.Dispose();
				}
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
