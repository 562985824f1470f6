using System.Collections.Generic;
using System.Linq;
using Quanelin;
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

		/// <summary>
		/// The resources and relations a change of the domain adds and removes go to the dispatcher
		/// too, whose tab filters take a channel by the groups it is in.
		/// </summary>
		private void NotifyRelations(ICollection<int> known, DomainResourceUpdatingEventArgs args)
		{
			_service.NotificationDispatcher.UpdateServerRelations(new ServerRelationsDelta
			{
				ServerCookie = _connectionCookie,
				AddedResources = _resources.Keys.Except(known).ToList(),
				RemovedResources = known.Except(_resources.Keys).ToList(),
				AddedRelations = args.AddedResourceRelations ?? new List<Quanelin.DomainResources.Relation>(),
				RemovedRelations = args.RemovedResourceRelations ?? new List<Quanelin.DomainResources.Relation>()
			});
		}
	}
}
