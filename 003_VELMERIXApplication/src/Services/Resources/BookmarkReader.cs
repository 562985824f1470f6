using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Quanelin;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A server's bookmark reader (Quanelin.BookmarkReader): what the server answers to a search,
	/// and the changes it sends later, reach SearchProgress and Update as this server's bookmarks,
	/// on the thread that opened the server and after the call that asked; a disposed reader
	/// raises nothing more.
	/// </summary>
	public class BookmarkReader : IManagedBookmarkReaderHandler, IDisposable
	{
		private readonly Server _server;
		private readonly Dispatcher _dispatcher;
		private readonly Quanelin.BookmarkReader _reader;
		private bool _disposed;

		internal BookmarkReader(Server server, Dispatcher dispatcher, BookmarkReaderOperationType operationType)
		{
			_server = server;
			_dispatcher = dispatcher;
			_reader = server.Domain.CreateBookmarkReader(operationType, this);
		}

		public event EventHandler<BookmarkReaderSearchProgressEventArgs> SearchProgress;

		public event EventHandler<BookmarkReaderSearchProgressEventArgs> Update;

		public void Search(SearchUserBookmarkRequest request)
		{
			_reader.Search(request);
		}

		public void Dispose()
		{
			if (_disposed)
			{
				return;
			}
			_disposed = true;
			_reader.Dispose();
		}

		void IManagedBookmarkReaderHandler.OnSearchCompleted(int cookie, UserBookmarkResponseFlags flags, List<Quanelin.DomainResources.UserBookmark> list, int errorCode)
		{
			Post(false, cookie, flags, list, errorCode);
		}

		void IManagedBookmarkReaderHandler.OnUpdateCompleted(int cookie, UserBookmarkResponseFlags flags, List<Quanelin.DomainResources.UserBookmark> list, int errorCode)
		{
			Post(true, cookie, flags, list, errorCode);
		}

		private void Post(bool update, int cookie, UserBookmarkResponseFlags flags, List<Quanelin.DomainResources.UserBookmark> list, int errorCode)
		{
			var bookmarks = (list ?? new List<Quanelin.DomainResources.UserBookmark>()).Select(x =>
			{
				var bookmark = new UserBookmark(_server) { Identifier = x.Id };
				bookmark.Update(x);
				return bookmark;
			}).ToList();
			_dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
			{
				if (_disposed)
				{
					return;
				}
				var args = new BookmarkReaderSearchProgressEventArgs { Server = _server, Cookie = cookie, Flags = flags, Bookmarks = bookmarks, Result = errorCode };
				(update ? Update : SearchProgress)?.Invoke(this, args);
			}));
		}
	}
}
