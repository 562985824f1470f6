using System.Collections.Generic;
using Microsoft.Win32;

namespace Garvanex.Infrastructure.Utililities
{
    /// <summary>
    /// Miscellaneous helpers.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Reads a value from the first hive, in the order given, whose key holds it with type T;
        /// returns defaultValue when none does.
        /// </summary>
        public static T GetRegistryValue<T>(IList<RegistryHive> registryHives, string keyName, string valueName,
            RegistryView registryView, T defaultValue)
        {
            foreach (var registryHive in registryHives)
            {
                using (var baseKey = RegistryKey.OpenBaseKey(registryHive, registryView))
                using (var key = baseKey.OpenSubKey(keyName))
                {
                    if (key?.GetValue(valueName) is T value)
                    {
                        return value;
                    }
                }
            }

            return defaultValue;
        }
    }
}
