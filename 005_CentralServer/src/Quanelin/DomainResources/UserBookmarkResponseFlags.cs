/*
 * Bookmark response status bits; Completed, LimitExceeded and Aborted may combine.
 */
using System;

namespace Quanelin.DomainResources
{
    [Flags]
    public enum UserBookmarkResponseFlags
    {
        None = 0,
        Completed = 0x01,
        LimitExceeded = 0x02,
        Aborted = 0x04,
    }
}
