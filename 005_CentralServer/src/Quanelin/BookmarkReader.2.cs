using System;
using System.Collections.Generic;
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
		/// Sends the search; the handler hears the bookmarks found, as one completed answer (with
		/// the error when the server failed it). The stand-in's session takes no filter and holds
		/// no bookmarks.
		/// </summary>
		public unsafe void Search(SearchUserBookmarkRequest request)
		{
			VMSServer.IRequestSession session = NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pReader.GetPtr());
			int cookie = ++m_Cookie;
			int errorCode = 0;
			try
			{
				if (NativeModule.ReadServerReply(session.Send).Length != 0)
				{
					throw new NotSupportedException("The server stand-in holds no bookmarks.");
				}
			}
			catch (CentralServer.CSException e)
			{
				errorCode = e.ErrorCode;
			}
			m_Handler.OnSearchCompleted(cookie, DomainResources.UserBookmarkResponseFlags.Completed, new List<DomainResources.UserBookmark>(), errorCode);
		}
	}
}
