/*
 * Reads and writes the product's locale settings in the Windows registry under one key: a
 * preferred culture stored as a DWORD LCID and an available-culture list stored as a
 * comma-separated string of LCIDs. The server methods use only HKEY_LOCAL_MACHINE, while the user
 * methods write to HKEY_CURRENT_USER and read with CurrentUser passed ahead of LocalMachine. Both
 * readers build each culture with user overrides enabled and climb to the highest parent sharing
 * its LCID. Neither reader returns null or an empty list, since en is the fallback.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

using Garvanex.Infrastructure.Utililities;

namespace Garvanex
{
    /// <summary>
    /// Gets culture information from the registry.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1600:ElementsMustBeDocumented", Justification = "Members are well known and documented elsewhere.")]
    [SuppressMessage("C# Style Cop", "SA1600:ElementsMustBeDocumented", Justification = "Members are well known and documented elsewhere.")]
    public static class CultureInfoConfiguration
    {
        #region Constants

        /// <summary>
        /// Fallback culture name: returned when no usable preferred LCID is found, and appended to
        /// the available list when no entry has its LCID.
        /// </summary>
        public const string DEFAULT_LOCALE_NAME = "en";
        #endregion Constants

        #region Public Methods

        /// <summary>
        /// Stores the culture information in registry.
        /// </summary>
        /// <param name="lcid">The lcid.</param>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        public static void SetServerPreferredCultureInfo(int lcid)
        {
            // Path.Combine joins with a backslash on Windows, giving a full key name that starts
            // with the root name Registry.SetValue requires; SetValue creates the key if it is
            // missing.
            string key = Path.Combine(@"HKEY_LOCAL_MACHINE", ProductRegistryInfo.REGISTRY_LOCALE_KEY);
            // Writing 0 here makes the readers fall back to en, because 0 is the default they read
            // when the value is absent.
            Registry.SetValue(key, ProductRegistryInfo.REGISTRY_LOCALE_DEFAULT, lcid, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Gets the culture info from the registry.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        public static CultureInfo GetServerPreferredCultureInfo()
        {
            return GetPreferredCultureInfo(new[] { RegistryHive.LocalMachine });
        }

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        public static IList<CultureInfo> GetServerAvailableCultureInfos()
        {
            return GetAvailableCultureInfos(new[] { RegistryHive.LocalMachine });
        }

        /// <summary>
        /// Gets the culture info from the registry, the userprofile overrides Machine profile.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        public static CultureInfo GetUserPreferredCultureInfo()
        {
            return GetPreferredCultureInfo(new[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine });
        }

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        public static IList<CultureInfo> GetUserAvailableCultureInfos()
        {
            return GetAvailableCultureInfos(new[] { RegistryHive.CurrentUser, RegistryHive.LocalMachine });
        }

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        public static void SetUserPreferredCultureInfo(int lcid)
        {
            var key = Path.Combine(@"HKEY_CURRENT_USER", ProductRegistryInfo.REGISTRY_LOCALE_KEY);
            Registry.SetValue(key, ProductRegistryInfo.REGISTRY_LOCALE_DEFAULT, lcid, RegistryValueKind.DWord);
        }

        #endregion Public Methods

        #region Private Methods

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Members are well known and documented elsewhere.")]
        private static CultureInfo GetPreferredCultureInfo(IList<RegistryHive> registryHives)
        {
            // 0 is passed as the default, so 0 is the signal that no LCID was found in the given
            // hives.
            int lcid = Misc.GetRegistryValue(registryHives,
                ProductRegistryInfo.REGISTRY_LOCALE_KEY,
                ProductRegistryInfo.REGISTRY_LOCALE_DEFAULT,
                RegistryView.Default, 0);

            try
            {
                if (lcid != 0)
                {
                    // The constructor throws for an LCID that names no culture, and the catch
                    // below turns that into the en fallback; true selects the user's overridden
                    // settings for this culture.
                    var culture = new CultureInfo(lcid, true);
                    // Moves up only while the parent is not invariant and has the same LCID, so
                    // the result is the topmost culture for that LCID; en (9) above en-US (1033)
                    // differs, so en-US stays as is.
                    while (!Equals(culture.Parent, CultureInfo.InvariantCulture) && culture.Parent.LCID == lcid)
                    {
                        culture = culture.Parent;
                    }

                    return culture;
                }
            }
            catch (Exception)
            {
            }

            return new CultureInfo(DEFAULT_LOCALE_NAME, true);
        }

        private static IList<CultureInfo> GetAvailableCultureInfos(IList<RegistryHive> registryHives)
        {
            var cultures = new List<CultureInfo>();

            // Null is the default, so a missing value skips the loop and leaves only the en entry
            // added below.
            var lcids = Misc.GetRegistryValue<string>(registryHives,
                ProductRegistryInfo.REGISTRY_LOCALE_KEY,
                ProductRegistryInfo.REGISTRY_AVAILABLE_LOCALES, RegistryView.Default, null);

            if (!string.IsNullOrWhiteSpace(lcids))
            {
                // Split keeps empty entries, so "1033,,1031" yields an empty item that TryParse
                // rejects.
                foreach (var item in lcids.Split(new[] { ',' }))
                {
                    int lcid;
                    // Entries that do not parse as integers or name no culture are skipped;
                    // surrounding spaces are allowed by int.TryParse, and duplicates are kept.
                    if (int.TryParse(item, out lcid))
                    {
                        CultureInfo culture;
                        try
                        {
                            culture = new CultureInfo(lcid, true);
                        }
                        catch (ArgumentException)
                        {
                            continue;
                        }
                        while (!Equals(culture.Parent, CultureInfo.InvariantCulture) && culture.Parent.LCID == lcid)
                        {
                            culture = culture.Parent;
                        }

                        // Example: "1033,1031,abc" gives en-US and de-DE and skips abc; neither
                        // has LCID 9, so en is appended, giving three entries in that order.
                        cultures.Add(culture);
                    }
                }
            }

            // Assume that if client application was started then default (en) local information is available
            if (cultures.All(x => x.LCID != CultureInfo.GetCultureInfo(DEFAULT_LOCALE_NAME).LCID))
            {
                // Also runs on an empty list, since All is true for no elements, so the result is
                // never empty; an en-US entry does not count because only LCID 9 is compared.
                cultures.Add(new CultureInfo(DEFAULT_LOCALE_NAME, true));
            }

            return cultures;
        }

        #endregion Private Methods
    }
}
