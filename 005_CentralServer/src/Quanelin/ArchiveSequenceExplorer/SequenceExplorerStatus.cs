/*
 * Sequence explorer result: Successful is 0, and NoData is a fixed negative code.
 */
using Quanelin.DataProviders;

namespace Quanelin.ArchiveSequenceExplorer
{
    public enum SequenceExplorerStatus
    {
        Successful = 0,
        NoData = -2126381051
    }
}
