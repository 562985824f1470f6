using System.Collections.Generic;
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

		internal ServerAsyncRequest SendUpdateUserBookmarkRequest(UserBookmark bookmark, Quanelin.DomainResources.UserBookmark.UpdateFlags flags)
		{
			return ServerAsyncRequest.Failed(this, "bookmark update (" + flags + ")");
		}
	}
}
