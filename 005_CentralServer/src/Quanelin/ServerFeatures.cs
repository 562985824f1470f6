/*
 * Server feature bits, one per feature from 0x01 to 0x80, each tested with & against a combined
 * value.
 */
using System;

namespace Quanelin
{
    [Flags]
    public enum ServerFeatures
    {
        None = 0,
        ArchiveDeletion = 0x01,
        ArchiveProtection = 0x02,
        BookmarkColors = 0x04,
        TimelineProvider = 0x08,
        ExternalServiceReport = 0x10,
        AlertBookmarks = 0x20,
        AlertBookmarksHiddenState = 0x40,
        ShareArchiveVideo = 0x80,
    };
}
