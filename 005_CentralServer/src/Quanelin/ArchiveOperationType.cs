/*
 * Archive operation kinds, numbered 1 to 5; zero, the default, has no name.
 */
namespace Quanelin
{
    public enum ArchiveOperationType
    {
        Display = 0x01,
        Export = 0x02,
        Replication = 0x03,
        Search = 0x04,
        Timeline = 0x05
    }
}
