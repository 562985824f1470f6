/*
 * Holds the registry paths and value names the product uses: subkey paths relative to a hive, all
 * nested under one product root, plus the value names read or written beneath them. Callers join a
 * path with a hive name or a RegistryHive themselves.
 */
using Garvanex.Infrastructure.Utililities;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Garvanex
{
    /// <summary>
    /// This class stores the information for registry keys for connecting to the server.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1600:ElementsMustBeDocumented", Justification = "Members are well known and documented elsewhere.")]
    [SuppressMessage("C# Style Cop", "SA1600:ElementsMustBeDocumented", Justification = "Members are well known and documented elsewhere.")]
    public static class ProductRegistryInfo
    {
        /// <summary>
        /// Root names spelled as Registry.SetValue and Registry.GetValue expect at the start of a
        /// full key name.
        /// </summary>
        public const string HKEY_CURRENT_USER = "HKEY_CURRENT_USER";
        public const string HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE";
        public const string REGISTRY_ROOT = @"SOFTWARE\CYTETIX\RalsaVel";
        public const string REGISTRY_ROOT_FR = @"SOFTWARE\CYTETIX\RalsaVel\FR";
        public const string REGISTRY_ROOT_FR2 = @"SOFTWARE\CYTETIX\RalsaVel\FR2";
        public const string REGISTRY_ROOT_LPR = @"SOFTWARE\CYTETIX\RalsaVel\LPR";
        public const string REGISTRY_ROOT_VCA = @"SOFTWARE\CYTETIX\RalsaVel\VCA";
        public const string REGISTRY_ROOT_VMS = @"SOFTWARE\CYTETIX\RalsaVel\VMSClient";
        public const string REGISTRY_ROOT_VIDEOGUARD = @"SOFTWARE\CYTETIX\RalsaVel\VideoGuardService";

        /// <summary>
        /// Locale subkey read and written by CultureInfoConfiguration: Default holds the preferred
        /// LCID as a DWORD, and Availability holds a comma-separated LCID list.
        /// </summary>
        public const string REGISTRY_LOCALE_KEY = @"SOFTWARE\CYTETIX\RalsaVel\Locale";
        public const string REGISTRY_LOCALE_DEFAULT = @"Default";
        public const string REGISTRY_LOCALE_INSTALL = @"Install";
        public const string REGISTRY_AVAILABLE_LOCALES = @"Availability";

        public const string REGISTRY_SERVER_KEY = @"SOFTWARE\CYTETIX\RalsaVel\Server";
        /// <summary>
        /// Value names, unlike key paths, are single names and may contain spaces as here.
        /// </summary>
        public const string REGISTRY_CONFIGURATIONDIRECTORY = @"Configuration Directory";

        public const string REGISTRY_CLIENT_KEY = @"SOFTWARE\CYTETIX\RalsaVel\Client";
        public const string REGISTRY_USERMANUALPATH = @"AdministrationGuidePath";
        public const string REGISTRY_INSTALLATIONDIRECTORY = @"Installation Directory";
    }
}
