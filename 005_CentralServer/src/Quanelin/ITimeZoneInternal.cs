using NativeLists;

namespace Quanelin
{
    /// <summary>
    /// Interface ITimeZoneInternal
    /// </summary>
    internal unsafe interface ITimeZoneInternal
    {
        /// <summary>
        /// Gets the <see cref="CDynamicTimeZone" /> with the specified p0.
        /// </summary>
        /// <param name="p0">The p0.</param>
        /// <returns>CDynamicTimeZone.</returns>
        [System.Runtime.CompilerServices.IndexerName("Data")]
        CDynamicTimeZone* this[CDynamicTimeZone* p0] { get; }
    }
}
