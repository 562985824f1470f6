/*
 * Bookmark reader callbacks for search and update results, each with a cookie, status flags, a
 * bookmark list and an error code.
 */
using System.Collections.Generic;

using Quanelin.DomainResources;

namespace Quanelin
{
    public interface IManagedBookmarkReaderHandler
    {
        void OnSearchCompleted(int cookie, Quanelin.DomainResources.UserBookmarkResponseFlags flags
            , List<Quanelin.DomainResources.UserBookmark> list, int errorCode);
        void OnUpdateCompleted(int cookie, Quanelin.DomainResources.UserBookmarkResponseFlags flags
            , List<Quanelin.DomainResources.UserBookmark> list, int errorCode);
    }
}
