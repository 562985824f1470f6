/*
 * Bookmark reader operation kinds stored as int; Unknown is 0, so an unset value reads as Unknown.
 */
using Quanelin.DataProviders;
using Quanelin.DomainResources;
using CentralServer.ServerConnection;
using VMS;

namespace Quanelin
{
    public enum BookmarkReaderOperationType : int
    {
        Unknown = 0,
        Search = 1,
        Timeline = 2,
        ViewBookmark = 3,
    };
}
