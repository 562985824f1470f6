/*
 * Event data for one bookmark search progress report from a server: a cookie, response flags, the
 * bookmarks returned and an integer Result.
 */
using System;
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public class BookmarkReaderSearchProgressEventArgs : EventArgs
	{
		public Server Server { get; set; }
		public int Cookie { get; set; }
		public UserBookmarkResponseFlags Flags { get; set; }
		public List<UserBookmark> Bookmarks { get; set; }
		public int Result { get; set; }
	}
}
