/*
 * Callbacks a sequence explorer's host receives for frame updates and for an exploration result.
 */
namespace Quanelin.ArchiveSequenceExplorer
{
    public interface ISequenceExplorerSite
    {
        void OnFrameUpdated(SequenceExplorerFrameUpdateEventArgs e);
        void OnExplored(SequenceExplorerExploredEventArgs e);
    }
}
