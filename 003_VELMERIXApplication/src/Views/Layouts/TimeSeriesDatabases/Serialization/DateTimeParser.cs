/*
 * Turns a boxed date string into a DateTime using invariant culture and passes null through; a
 * non-string value throws InvalidCastException.
 */
using System;
using System.Globalization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization
{
    public static class DateTimeParser
    {
        public static DateTime? Parse(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            return DateTime.Parse((string)obj, CultureInfo.InvariantCulture);
        }
    }
}
