/*
 * Wraps a native bookmark reader handle in a disposable class and defines plain request and
 * response containers for searching access control events and card holders. Disposing the reader
 * runs its OnDispose hook and then disposes the handle, even if that hook throws, which releases
 * the native interface. The request classes start with DateTime.MinValue for both date bounds, a
 * row limit of 999 and an empty resource list, so a caller only sets the filters it needs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace Quanelin
{
	public partial class BookmarkReader : IDisposable
	{
		private BookmarkReaderOperationType m_OperationType;

		private readonly VMS.Shared.BookmarkReaderHandle m_pReader;

		/// <summary>
		/// Hook that runs before the handle is released; its body is empty, so disposal only
		/// releases the handle.
		/// </summary>
		private void OnDispose()
		{
		}

		/// <summary>
		/// Only the explicit path does work: with disposing false nothing runs here. The finally
		/// block makes sure the handle is disposed even when OnDispose throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				try
				{
					OnDispose();
				}
				finally
				{
					((IDisposable)m_pReader).Dispose();
				}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}

	public class SearchAccessControlEventResponse
	{
		public int Cookie;

		public DomainResources.UserBookmarkResponseFlags Flags;

		public List<DomainResources.AccessControlEvent> EventList;

		public List<DomainResources.AccessControlCardHolder> CardHolderList;

		public int ErrorCode;
	}

	public class SearchAccessControlEventRequest
	{
		private List<int> resources;

		private DateTime dateFrom;

		private DateTime dateTo;

		private int rowCountLimit;

		private string description;

		private string cardHolder;

		private string cardHolderId;

		private bool retriveSystemEvents;

		public List<int> Resources
		{
			get
			{
				return resources;
			}
			set
			{
				resources = value;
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

		public string CardHolder
		{
			get
			{
				return cardHolder;
			}
			set
			{
				cardHolder = value;
			}
		}

		public string CardHolderId
		{
			get
			{
				return cardHolderId;
			}
			set
			{
				cardHolderId = value;
			}
		}

		public bool RetriveSystemEvents
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return retriveSystemEvents;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				retriveSystemEvents = value;
			}
		}

		/// <summary>
		/// The list, both dates and the row limit get explicit starting values; the string filters
		/// stay null and RetriveSystemEvents stays false.
		/// </summary>
		public SearchAccessControlEventRequest()
		{
			resources = new List<int>();
			DateTime minValue = DateTime.MinValue;
			dateFrom = minValue;
			DateTime minValue2 = DateTime.MinValue;
			dateTo = minValue2;
			rowCountLimit = 999;
		}
	}

	public class SearchAccessControlCardHolderRequest
	{
		private int rowCountLimit;

		private string cardHolderId;

		private int accessControlId;

		private bool loadPhoto;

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

		public string CardHolderId
		{
			get
			{
				return cardHolderId;
			}
			set
			{
				cardHolderId = value;
			}
		}

		public int AccessControlId
		{
			get
			{
				return accessControlId;
			}
			set
			{
				accessControlId = value;
			}
		}

		public bool LoadPhoto
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return loadPhoto;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				loadPhoto = value;
			}
		}

		/// <summary>
		/// Only the row limit is set; CardHolderId stays null, AccessControlId zero and LoadPhoto
		/// false.
		/// </summary>
		public SearchAccessControlCardHolderRequest()
		{
			rowCountLimit = 999;
		}
	}
}
