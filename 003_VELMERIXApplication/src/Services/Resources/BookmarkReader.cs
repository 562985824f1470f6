using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Reads a server's bookmarks: each search reports its bookmarks through SearchProgress, on the
	/// domain's dispatcher. The connection layer has no bookmark search request, so a search is
	/// answered at once as completed without bookmarks, the failure traced.
	/// </summary>
	public class BookmarkReader : IDisposable
	{
		private readonly Server _server;
		private readonly BookmarkReaderOperationType _operationType;
		private int _cookie;
		private bool _disposed;

		public BookmarkReader(Server server, BookmarkReaderOperationType operationType)
		{
			_server = server;
			_operationType = operationType;
		}

		public event EventHandler<BookmarkReaderSearchProgressEventArgs> SearchProgress;

		/// <summary>
		/// Starts a search; returns its cookie, which its progress reports carry.
		/// </summary>
		public int Search(SearchUserBookmarkRequest request)
		{
			int cookie = ++_cookie;
			Ralsavel.Diagnostics.Trace.Write("{0}: no bookmark search request ({1})", _server, _operationType);
			Domains.CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
				OnSearchCompleted(cookie, UserBookmarkResponseFlags.Completed, new List<Quanelin.DomainResources.UserBookmark>(), 0)));
			return cookie;
		}

		public void Dispose()
		{
			_disposed = true;
		}

		private void OnSearchCompleted(int cookie, UserBookmarkResponseFlags flags, List<Quanelin.DomainResources.UserBookmark> list, int errorCode)
		{
			if (_disposed)
				return;

			SearchProgress?.Invoke(this, new BookmarkReaderSearchProgressEventArgs
			{
				Server = _server,
				Cookie = cookie,
				Flags = flags,
				Bookmarks = list.Select(CreateBookmark).ToList(),
				Result = errorCode
			});
		}

		private UserBookmark CreateBookmark(Quanelin.DomainResources.UserBookmark bookmark)
		{
			var result = new UserBookmark(_server) { Identifier = bookmark.Id };
			result.Update((object)bookmark);
			return result;
		}
	}
}
