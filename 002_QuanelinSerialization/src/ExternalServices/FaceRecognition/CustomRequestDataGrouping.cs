/*
 * Builds, for each criterion name, a list of contiguous numeric ranges and gives every range a
 * display name. The static constructor first fills built-in defaults for two names. It then
 * replaces a list wherever the registry holds comma-separated boundaries for that name, and only
 * then names every range, so replacement lists are named too. Registry lookups try the current
 * user's hive before the machine's.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Quanelin.Serialization.ExternalServices.FaceRecognition
{
    public class CustomRequestDataGrouping
    {
        /// <summary>
        /// Keyed by CustomRequestData names. Each list runs from an open lower range through
        /// bounded ones to an open upper range, and the same mutable lists are shared by all
        /// callers.
        /// </summary>
        public static readonly Dictionary<string, List<ReportRequestCriterion>> Groups;

        private static readonly string RegistryKeyName = @"SOFTWARE\CYTETIX\LuxRiot\Reports\FaceRecognition\CustomGrouping";

        static CustomRequestDataGrouping()
        {
            Groups = new Dictionary<string, List<ReportRequestCriterion>>
            {
                {
                    CustomRequestData.TemperatureName, new List<ReportRequestCriterion>
                    {
                        new ReportRequestCriterion { To = 36.6 },
                        new ReportRequestCriterion { From = 36.6, To = 37.5 },
                        new ReportRequestCriterion { From = 37.5 }
                    }
                },
                {
                    CustomRequestData.AgeName, new List<ReportRequestCriterion>
                    {
                        new ReportRequestCriterion { To = 16 },
                        new ReportRequestCriterion { From = 16, To = 24 },
                        new ReportRequestCriterion { From = 24, To = 45 },
                        new ReportRequestCriterion { From = 45 },
                    }
                },
            };

            // The keys are copied with ToList because assigning into the dictionary while
            // enumerating its live Keys would throw.
            foreach (var name in Groups.Keys.ToList())
            {
                var groups = GetGroupsFromRegisty(name);
                if (groups != null)
                {
                    Groups[name] = groups;
                }
            }

            UpdateGroupNames();
        }

        private static string GetGroupsStringFromRegistry(Microsoft.Win32.RegistryHive hive, string valueName)
        {
            try
            {
                // Opens the key read-only. A missing key or a non-string value yields null, and
                // any registry error is also caught and returned as null.
                using (var baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(hive, Microsoft.Win32.RegistryView.Default))
                using (var key = baseKey.OpenSubKey(RegistryKeyName, false))
                {
                    if (key == null)
                    {
                        return null;
                    }

                    return key.GetValue(valueName) as string;
                }
            }
            catch
            {
                return null;
            }
        }

        private static string GetGroupsStringFromRegistry(string valueName)
        {
            // CurrentUser wins over LocalMachine, and an empty string is treated as absent so the
            // search moves on.
            foreach (var hive in new[] { Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryHive.LocalMachine })
            {
                var value = GetGroupsStringFromRegistry(hive, valueName);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }

            return null;
        }

        private static List<ReportRequestCriterion> GetGroupsFromRegisty(string name)
        {
            try
            {
                var groupsString = GetGroupsStringFromRegistry(name);
                if (string.IsNullOrEmpty(groupsString))
                {
                    return null;
                }

                // Boundaries parse with the invariant culture and round to two decimals. Any bad
                // entry throws, and the catch returns null, which leaves the default list in
                // place.
                var values = groupsString.Split(',').Select(x => Math.Round(double.Parse(x, NumberStyles.Any, CultureInfo.InvariantCulture), 2)).ToList();
                if (values.Count == 0)
                {
                    return null;
                }

                var result = new List<ReportRequestCriterion>();

                // N boundaries give N+1 ranges: "10,20" yields To 10, then From 10 To 20, then
                // From 20.
                result.Add(new ReportRequestCriterion { To = values.First() });

                for (var i = 1; i < values.Count; i++)
                {
                    result.Add(new ReportRequestCriterion { From = values[i - 1], To = values[i] });
                }

                result.Add(new ReportRequestCriterion { From = values.Last() });

                return result;
            }
            catch
            {
                return null;
            }
        }

        private static void UpdateGroupNames()
        {
            foreach (var groups in Groups.Values)
            {
                foreach (var group in groups)
                {
                    // Labels use the 0.## format with the current culture's decimal separator, so
                    // 16 prints as 16. The temperature defaults become "<= 36.6", "(36.6 - 37.5]"
                    // and "> 37.5".
                    if (group.From == null)
                    {
                        group.Name = $"<= {group.To:0.##}";
                    }
                    else if (group.To != null)
                    {
                        group.Name = $"({group.From:0.##} - {group.To:0.##}]";
                    }
                    else
                    {
                        group.Name = $"> {group.From:0.##}";
                    }
                }
            }
        }
    }
}
