using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The server's bookmark requests: a reader searches through the domain's bookmark reader.
	/// The connection layer (005) has no bookmark update request: an update request completes
	/// without a result, traced.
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
			return new BookmarkReader(this, _dispatcher, operationType);
		}

		internal ServerAsyncRequest SendUpdateUserBookmarkRequest(UserBookmark bookmark, Quanelin.DomainResources.UserBookmark.UpdateFlags flags)
		{
			return ServerAsyncRequest.Failed(this, "bookmark update (" + flags + ")");
		}
	}
}
