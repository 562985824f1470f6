/*
 * Event entry image data carrying the archive time passed to its constructor.
 */
using System;

namespace Quanelin.Export
{
    public class ArchiveTrackEventEntryImagesData : EventEntryImagesData
    {
        DateTime _time;

        public ArchiveTrackEventEntryImagesData(DateTime time)
        {
            _time = time;
        }
    }
}
