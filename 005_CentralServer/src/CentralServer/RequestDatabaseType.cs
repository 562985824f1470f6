/*
 * Names two request kinds, each pinned to a fixed integer.
 */
namespace CentralServer
{
    public enum RequestDatabaseType
    {
        /// <summary>
        /// Explicit values keep each number unchanged if members are reordered.
        /// </summary>
        Configuration = 0,
        Tags = 1
    }
}
