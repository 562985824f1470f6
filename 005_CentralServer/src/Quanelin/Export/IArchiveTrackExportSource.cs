/*
 * Read-only pair of a Domain and an ArchiveTrack used as an export source.
 */
using Quanelin.DomainResources;

namespace Quanelin.Export
{
    public interface IArchiveTrackExportSource
    {
        Domain Domain { get; }
        ArchiveTrack Track { get; }
    }
}
