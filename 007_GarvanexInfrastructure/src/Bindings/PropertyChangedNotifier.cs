using System.Collections.Generic;

namespace Garvanex.Infrastructure.Bindings
{
    public static class PropertyChangedNotifier
    {
        /// <summary>
        /// Stores the value and returns true only when it differs from the field.
        /// </summary>
        public static bool SetField<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            return true;
        }
    }
}
