/*
 * Wraps a user bookmark as a notification carrying the bookmark's UpdateTime and a fixed GUID
 * Type. It also defines the matching identifier, which adds the bookmark's long id to the server
 * cookie and server identifier held by the base NotificationIdentifier.
 */
using System;
using Quanelin.DomainResources;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	public class UserBookmarkNotification : INotification
	{
		public UserBookmarkNotification(UserBookmark bookmark)
		{
			Bookmark = bookmark;
		}

		public static readonly Guid Type = new Guid("{E69E843F-27DD-4B65-9497-94EF2B0005F7}");

		public DateTime UpdateTime => Bookmark.UpdateTime;
		public UserBookmark Bookmark { get; }
	}

	public class UserBookmarkNotificationIdentifier : NotificationIdentifier
	{
		public UserBookmarkNotificationIdentifier(int serverCookie, Guid serverIdentifier, long identifier) : base(serverCookie, serverIdentifier)
		{
			Identifier = identifier;
		}

		public UserBookmarkNotificationIdentifier(int serverCookie, UserBookmarkNotification notification) : this(serverCookie, notification.Bookmark.ServerIdentifier, notification.Bookmark.Identifier)
		{
		}

		public long Identifier { get; }

		/// <summary>
		/// Equal only when base equality holds and the other is also a
		/// UserBookmarkNotificationIdentifier with the same id.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!base.Equals(obj))
				return false;

			var id = obj as UserBookmarkNotificationIdentifier;

			if (id == null)
				return false;

			return Identifier == id.Identifier;
		}

		public override int GetHashCode()
		{
			// XOR mixes the id hash with the base hash, so equal identifiers hash alike as long as
			// the base hash follows base equality.
			return Identifier.GetHashCode() ^ base.GetHashCode();
		}
	}
}
