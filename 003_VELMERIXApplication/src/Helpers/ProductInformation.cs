/*
 * Builds a lookup, once per process in the static constructor, that maps "$(key)" placeholders to
 * localized strings, then derives the product name, file version, install folder and user guide
 * path. Replace substitutes placeholders in any string. The constructor calls Replace itself, so
 * the dictionary must be filled before any property is assigned. All properties are set only in
 * that constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Quanelin.Localization;
using System.Diagnostics;

namespace VELMERIX.Application.Helpers
{
    static public class ProductInformation
    {
        static private readonly Dictionary<string, string> ReplacementDictionary;

        /// <summary>
        /// Applies each entry in turn to the whole string, so a value that contains another key can
        /// be replaced again.
        /// </summary>
        static public string Replace (string str)
        {
            var sb = new StringBuilder(str);
            foreach (var item in ReplacementDictionary)
                sb.Replace(item.Key, item.Value);
            return sb.ToString();
        }

        static ProductInformation()
        {
            // prepare the replacement dictionary, with keys in the form "$(somevalue)"
            var translationTable = Quanelin.Localization.Helpers.GetTable();
            ReplacementDictionary = new Dictionary<string,string>();
            // The $(key) wrapping means only explicit placeholders are replaced, not bare words
            // that match a table key.
            foreach (KeyValuePair<string, string> item in translationTable)
                ReplacementDictionary[String.Format("$({0})", item.Key)] = item.Value;

            // since the same executable can have multiple roles, we need special case:
            // replace some manually configured placeholders (from localizable strings) with the desired manual value
            ReplacementDictionary["$(ProductNameMonitor)"] = ReplacementDictionary["$(ProductNamePortablePlayer)"];
            // The read above throws if the table lacks ProductNamePortablePlayer, and after this
            // removal Replace leaves that placeholder as it is.
            ReplacementDictionary.Remove("$(ProductNamePortablePlayer)");


            ProductName = Replace("$(ProductNameMonitor)");
            // Reads the file version resource of the executing assembly's file, not its assembly
            // version.
            ProductVersion = GetProductVersion();
            RegistryRoot = @"Software\CYTETIX\Ralsavel\Client\";
            DefaultMockPassword = "RalsavelVMS!";
            InstallationDirectory = GetInstallationDirectory();

            // Must run after InstallationDirectory is assigned, since it is combined with it.
            UserGuidePath = Path.Combine(InstallationDirectory, Replace("$(ProductNameMonitor) User Guide.pdf"));
        }

        static public string ProductName
        {
            get;
            private set;
        }

        static public string ProductVersion
        {
            get;
            private set;
        }

        static public string RegistryRoot
        {
            get;
            private set;
        }

        static public string DefaultMockPassword
        {
            get;
            private set;
        }

        static public string InstallationDirectory { get; private set; }

        static public string UserGuidePath { get; private set; }

        static private string GetProductVersion()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);
            return info.FileVersion;
        }

        static private string GetInstallationDirectory()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            return Path.GetDirectoryName(assembly.Location);
        }
    }
}    
