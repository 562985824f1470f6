/*
 * Copies native sample buffers into reusable managed arrays and wraps a native archive stream
 * reader for managed callers. StreamReader holds three handles: the reader itself, a connection
 * status handler wrapper whose handler list receives managed callbacks, and an image render data
 * source that SetRenderDataSource can swap. Its DateTime overloads convert to and from OLE
 * Automation dates and pass them on to the double-based overloads. SearchUserBookmarkRequest is a
 * filter container whose constructor gives every list an empty instance, every date
 * DateTime.MinValue and a row limit of 999.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using ImageRendering;
using Srv;
using VMS.Shared;

namespace Quanelin
{
	public class StreamReaderData : IStreamReaderData
	{
		private byte[] _data;
		private int _size;

		public StreamReaderData()
		{
			_data = new byte[0];
		}

		public byte[] Data => _data;

		public int Size => _size;

		/// <summary>
		/// Grows the buffer only when the new sample is larger and never shrinks it, so Data can be
		/// longer than the sample; readers must take Size bytes, not Data.Length. For example, a
		/// 100-byte sample allocates 100 bytes, and a following 40-byte sample reuses that array
		/// and sets Size to 40.
		/// </summary>
		public virtual void SetData(IntPtr ptr, int size)
		{
			if (_data.Length < size)
			{
				_data = new byte[size];
			}

			System.Runtime.InteropServices.Marshal.Copy(ptr, _data, 0, size);
			_size = size;
		}
	}

	public partial class StreamReader : IDisposable
	{
		private readonly ArchiveStreamReaderHandle m_pReader;

		private readonly ConnectionStatusHandlerHandle m_pManagedHandlerWrapper;

		private readonly ImageRenderDataSourceHandle m_pImageRenderDataSource;

		/// <summary>
		/// The handler list is reached at a fixed 12-byte offset from the native wrapper's address.
		/// AddConnectionHandler and RemoveConnectionHandler use the same offset, and all three
		/// methods need m_pManagedHandlerWrapper to still hold its pointer.
		/// </summary>
		private unsafe void ClearConnectionHandlers()
		{
			NativeModule.ClearConnectionHandlers((ConnectionStatusHandlerList*)((IntPtr)m_pManagedHandlerWrapper.op_MemberSelection() + 12));
		}

		internal unsafe IArchiveStreamReader* GetNative()
		{
			return m_pReader.GetPtr();
		}

		internal unsafe IImageRenderDataSource* GetNativeImageRenderDataSource()
		{
			return m_pImageRenderDataSource.GetPtr();
		}

		/// <summary>
		/// The handle releases whatever source it held before taking p, and it takes over p's
		/// reference without adding one.
		/// </summary>
		internal unsafe void SetRenderDataSource(IImageRenderDataSource* p)
		{
			m_pImageRenderDataSource.Attach(p);
		}

		public unsafe void AddConnectionHandler(IManagedConnectionStatusHandler p)
		{
			NativeModule.AddConnectionHandler((ConnectionStatusHandlerList*)((IntPtr)m_pManagedHandlerWrapper.op_MemberSelection() + 12), p);
		}

		public unsafe void RemoveConnectionHandler(IManagedConnectionStatusHandler p)
		{
			NativeModule.RemoveConnectionHandler((ConnectionStatusHandlerList*)((IntPtr)m_pManagedHandlerWrapper.op_MemberSelection() + 12), p);
		}

		public void SeekTime(DateTime time)
		{
			SeekTime(time.ToOADate());
		}

		public void GetSample(out DateTime time, out int flags, IStreamReaderData format, IStreamReaderData data)
		{
			double time2 = default(double);
			GetSample(out time2, out flags, format, data);
			// The fractional part of an OA date is the time of day, so a returned 2.25 becomes six
			// in the morning, two days after the OA epoch.
			DateTime value = DateTime.FromOADate(time2);
			time = value;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Handlers are cleared first because clearing reads through the wrapper pointer that
			// is released later. The nested finally blocks then release the render source, the
			// wrapper and the reader in that order, and each step runs even if an earlier one
			// throws.
			if (disposing)
				try
				{
					ClearConnectionHandlers();
				}
				finally
				{
					try
					{
						((IDisposable)m_pImageRenderDataSource).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)m_pManagedHandlerWrapper).Dispose();
						}
						finally
						{
							((IDisposable)m_pReader).Dispose();
						}
					}
				}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}

	public class SearchUserBookmarkRequest
	{
		private List<int> channels;

		private DateTime dateFrom;

		private DateTime dateTo;

		private DateTime createdFrom;

		private DateTime createdTo;

		private int rowCountLimit;

		private string title;

		private List<CentralServer.Severity> severities;

		private bool sendUpdates;

		private long bookmarkId;

		private string description;

		private List<CentralServer.BookmarkState> states;

		public List<int> Channels
		{
			get
			{
				return channels;
			}
			set
			{
				channels = value;
			}
		}

		public DateTime DateFrom
		{
			get
			{
				return dateFrom;
			}
			set
			{
				dateFrom = value;
			}
		}

		public DateTime DateTo
		{
			get
			{
				return dateTo;
			}
			set
			{
				dateTo = value;
			}
		}

		public DateTime CreatedFrom
		{
			get
			{
				return createdFrom;
			}
			set
			{
				createdFrom = value;
			}
		}

		public DateTime CreatedTo
		{
			get
			{
				return createdTo;
			}
			set
			{
				createdTo = value;
			}
		}

		public int RowCountLimit
		{
			get
			{
				return rowCountLimit;
			}
			set
			{
				rowCountLimit = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public List<CentralServer.Severity> Severities
		{
			get
			{
				return severities;
			}
			set
			{
				severities = value;
			}
		}

		public bool SendUpdates
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return sendUpdates;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				sendUpdates = value;
			}
		}

		public long BookmarkId
		{
			get
			{
				return bookmarkId;
			}
			set
			{
				bookmarkId = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public List<CentralServer.BookmarkState> States
		{
			get
			{
				return states;
			}
			set
			{
				states = value;
			}
		}

		/// <summary>
		/// Title and Description stay null, SendUpdates stays false and BookmarkId stays zero.
		/// </summary>
		public SearchUserBookmarkRequest()
		{
			channels = new List<int>();
			DateTime minValue = DateTime.MinValue;
			dateFrom = minValue;
			DateTime minValue2 = DateTime.MinValue;
			dateTo = minValue2;
			DateTime minValue3 = DateTime.MinValue;
			createdFrom = minValue3;
			DateTime minValue4 = DateTime.MinValue;
			createdTo = minValue4;
			severities = new List<CentralServer.Severity>();
			states = new List<CentralServer.BookmarkState>();
			rowCountLimit = 999;
		}
	}
}
