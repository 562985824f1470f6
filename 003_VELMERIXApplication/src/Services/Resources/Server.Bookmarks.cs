using System.Collections.Generic;
using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The server's bookmark requests: a reader searches through the domain's bookmark reader, an
	/// update goes to the domain; without a connection an update request completes without a
	/// result, traced.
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

		/// <summary>
		/// The colour the server gives a severity; white for one it gives none.
		/// </summary>
		public System.Windows.Media.Color GetSeverityColor(CentralServer.Severity severity)
		{
			return _severityColors.TryGetValue(severity, out var color)
				? System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B)
				: System.Windows.Media.Colors.White;
		}

		private Dictionary<CentralServer.Severity, System.Drawing.Color> _severityColors = new Dictionary<CentralServer.Severity, System.Drawing.Color>();

		public BookmarkReader CreateBookmarkReader(BookmarkReaderOperationType operationType)
		{
			return new BookmarkReader(this, _dispatcher, operationType);
		}

		/// <summary>
		/// The bookmark with the severity and state given, and the comment added, as flags say; the
		/// request completes with the bookmark as the server then holds it.
		/// </summary>
		internal ServerAsyncRequest SendUpdateUserBookmarkRequest(UserBookmark bookmark, Quanelin.DomainResources.UserBookmark.UpdateFlags flags, CentralServer.Severity severity, CentralServer.BookmarkState state, string comment)
		{
			if (Domain == null)
			{
				return ServerAsyncRequest.Failed(this, "bookmark update (" + flags + ")");
			}
			var request = new ServerAsyncRequest(this);
			request.Complete(Domain.UpdateUserBookmark(new Quanelin.DomainResources.UserBookmark { Id = bookmark.Identifier, Severity = severity, State = (Quanelin.DomainResources.BookmarkState)state }, flags, comment));
			return request;
		}
	}
}
