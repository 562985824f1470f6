using Quanelin;

namespace Quanelin
{
    /// <summary>
    /// Implements additional method for time zones
    /// </summary>
    public static class TimeZones
    {
        /// <summary>
        /// Returns the time zone interface specified by the argument.
        /// </summary>
        /// <param name="identifier">
        /// The identifier to get a time zone for.
        /// </param>
        /// <returns>A time zone which represents the identifier</returns>
        public static ITimeZone GetTimeZone(string identifier)
        {
            // Every member forwards to TimeZoneFactory, so these results are whatever that factory
            // returns for the identifier.
            return TimeZoneFactory.GetTimeZone(identifier);
        }

        /// <summary>
        /// Returns the time zone for the host computer
        /// </summary>
        public static ITimeZone Local
        {
            // Gives the time zone of the host computer, not one tied to any server.
            get { return TimeZoneFactory.LocalTimeZone; }
        }

        /// <summary>
        /// A convenient property for the UTC time zone
        /// </summary>
        public static ITimeZone Utc
        {
            get { return TimeZoneFactory.UtcTimeZone; }
        }
    }
}
