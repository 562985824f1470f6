using Quanelin.DomainResources;

namespace Quanelin.Export
{
    /// <summary>
    /// Supplies the images of exported event entries from one archive track of a domain; the
    /// entries name the times (ArchiveTrackEventEntryImagesData).
    /// </summary>
    public class ArchiveTrackEventEntryImagesProvider : EventEntryImagesProvider
    {
        Domain _domain;
        ArchiveTrack _track;

        public ArchiveTrackEventEntryImagesProvider(Domain domain, ArchiveTrack track)
        {
            _domain = domain;
            _track = track;
        }
    }
}
