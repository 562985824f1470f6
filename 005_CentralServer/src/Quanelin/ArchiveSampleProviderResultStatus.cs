/*
 * Archive sample result status: Successful is 0, and ErrorNoData is a fixed negative code.
 */
namespace Quanelin
{
    public enum ArchiveSampleProviderResultStatus
    {
        Successful = 0,
        ErrorNoData = -2126381046,
    }
}
