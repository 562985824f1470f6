using System;
using System.Collections.Generic;
using System.Linq;
using VMS.Shared;

namespace VMS.Shared
{
	public partial class BookmarkReaderHandle
	{
		public unsafe void Attach(IBookmarkReader* pValue)
		{
			Release();
			m_pInterface = pValue;
		}

		public unsafe IBookmarkReader* GetPtr()
		{
			return m_pInterface;
		}
	}
}

namespace Quanelin
{
	public partial class Domain
	{
		/// <summary>
		/// A reader of the server's user bookmarks; its answers go to handler.
		/// </summary>
		public unsafe BookmarkReader CreateBookmarkReader(BookmarkReaderOperationType operationType, IManagedBookmarkReaderHandler handler)
		{
			return new BookmarkReader(m_pDomain.GetPtr(), operationType, handler);
		}
	}

	public partial class BookmarkReader
	{
		private readonly IManagedBookmarkReaderHandler m_Handler;

		private int m_Cookie;

		/// <summary>
		/// A search session on the domain's server.
		/// </summary>
		internal unsafe BookmarkReader(IDomain* domain, BookmarkReaderOperationType operationType, IManagedBookmarkReaderHandler handler)
		{
			m_OperationType = operationType;
			m_Handler = handler;
			m_pReader = new VMS.Shared.BookmarkReaderHandle();
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain);
			m_pReader.Attach((IBookmarkReader*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(server.CreateRequestSession(VMSServer.RequestKind.Search)));
		}

		/// <summary>
		/// Sends the search with its filter (the bookmark, the channels, the interval); the handler
		/// hears the bookmarks found, as one completed answer (with the error when the server failed
		/// it).
		/// </summary>
		public unsafe void Search(SearchUserBookmarkRequest request)
		{
			VMSServer.IRequestSession session = NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pReader.GetPtr());
			int cookie = ++m_Cookie;
			int errorCode = 0;
			List<DomainResources.UserBookmark> bookmarks = new List<DomainResources.UserBookmark>();
			try
			{
				// An unset end of the interval (DateTime.MinValue) goes as 0, which leaves it open.
				bookmarks = NativeModule.ReadServerReply(reply => session.SearchBookmarks(request.BookmarkId, request.Channels?.ToArray(), request.DateFrom.ToOADate(), request.DateTo.ToOADate(), reply)).Cast<object[]>().Select(Domain.ToAlertBookmark).ToList();
			}
			catch (CentralServer.CSException e)
			{
				errorCode = e.ErrorCode;
			}
			m_Handler.OnSearchCompleted(cookie, DomainResources.UserBookmarkResponseFlags.Completed, bookmarks, errorCode);
		}
	}
}
