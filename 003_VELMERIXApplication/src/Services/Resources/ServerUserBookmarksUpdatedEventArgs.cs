/*
 * Event data pairing a server with its user bookmarks; the list starts empty and the server null.
 */
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources
{
	public class ServerUserBookmarksUpdatedEventArgs
	{
		public ServerUserBookmarksUpdatedEventArgs()
		{
			Bookmarks = new List<UserBookmark>();
		}

		public Server Server { get; set; }
		public List<UserBookmark> Bookmarks { get; set; }
	}
}
