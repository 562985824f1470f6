using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The server's bookmark requests. The connection layer (005) has neither a bookmark search
	/// nor a bookmark update request: a reader's search ends without bookmarks and an update
	/// request completes without a result, both traced.
	/// </summary>
	public partial class Server
	{
		/// <summary>
		/// Whether requests can go to the server now.
		/// </summary>
		public bool Active => IsConnected;

		/// <summary>
		/// What the server supports, as it last reported.
		/// </summary>
		public ServerFeatures Features { get; private set; }

		public BookmarkReader CreateBookmarkReader(BookmarkReaderOperationType operationType)
		{
			return new BookmarkReader(this, operationType);
		}

		internal ServerAsyncRequest SendUpdateUserBookmarkRequest(UserBookmark bookmark, Quanelin.DomainResources.UserBookmark.UpdateFlags flags)
		{
			return ServerAsyncRequest.Failed(this, "bookmark update (" + flags + ")");
		}
	}
}
