using System;
using NativeLists;

namespace Quanelin
{
    /// <summary>
    /// Interface ITimeZone
    /// </summary>
    public interface ITimeZone
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        String Identifier { get; }
        /// <summary>
        /// To the local.
        /// </summary>
        /// <param name="utc">The UTC.</param>
        /// <returns>DateTime.</returns>
        DateTime ToLocal(DateTime utc);
        /// <summary>
        /// From the local.
        /// </summary>
        /// <param name="local">The local.</param>
        /// <returns>DateTime.</returns>
        DateTime FromLocal(DateTime local);
    }
}
