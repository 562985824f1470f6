using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources.Notifications;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The alert bookmarks a server reports go to the notification tabs through the service's
	/// dispatcher, named by the connection they came over; they go when the connection ends.
	/// </summary>
	public partial class Server
	{
		private static int _connectionCookies;
		private int _connectionCookie;

		private void NotifyAlertBookmarks(List<Quanelin.DomainResources.UserBookmark> bookmarks)
		{
			if (bookmarks == null || _service == null)
			{
				return;
			}

			_service.NotificationDispatcher.Add(bookmarks.Select(x =>
			{
				var bookmark = new UserBookmark(this) { Identifier = x.Id };
				bookmark.Update((object)x);
				var notification = new UserBookmarkNotification(bookmark);
				return new NotificationData(new UserBookmarkNotificationIdentifier(_connectionCookie, notification), notification);
			}).ToList());
		}
	}
}
