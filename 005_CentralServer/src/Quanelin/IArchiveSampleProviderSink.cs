/*
 * Sink for completed archive sample results, each paired with an int cookie.
 */
namespace Quanelin
{
    public interface IArchiveSampleProviderSink
    {
        void OnResultCompleted(int cookie, ArchiveSampleProviderResult result);
    }
}
