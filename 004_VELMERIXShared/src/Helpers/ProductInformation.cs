/*
 * Builds product-wide constants once, in a static constructor, from a localization table. Each
 * table entry becomes a "$(key)" token that Replace substitutes into text. The product name, OEM,
 * installation-relative file paths and configuration file filters are all derived from those
 * tokens. The order of steps in the constructor matters, because later values read earlier ones
 * through Replace or through properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Quanelin.Localization;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Properties;

namespace VELMERIX.Shared.Helpers
{
  /// <summary>
  /// GetOem returns Other for any name it does not know, so Unknown is never produced by the
  /// lookup.
  /// </summary>
  public enum Oem
  {
    Unknown = 0,
    Other = 1,
    Ralsavel = 2,
    GaldaVan = 3,
    Macula = 4,
    BellaVik = 5,
    Misanor = 6
  };

  public static class ProductInformation
  {
    public const int DefaultServerPort = 60554;

    private static readonly Dictionary<string, string> ReplacementDictionary;
    private static readonly Dictionary<string, Oem> KnownOemDictionary;

    /// <summary>
    /// Null or empty input is returned unchanged, and so is text without "$(". Otherwise each token
    /// is replaced in turn and unknown tokens stay literal. For example,
    /// "$(ProductNameMonitor)Admin.config" becomes the monitor name followed by "Admin.config".
    /// </summary>
    public static string Replace( string str )
    {
      if (string.IsNullOrEmpty(str))
        return str;

      if (!str.Contains("$("))
        return str;

      StringBuilder sb = new StringBuilder(str);
      foreach (var kv in ReplacementDictionary)
        sb.Replace(kv.Key, kv.Value);

      return sb.ToString();
    }

    #region Static constructor

    static ProductInformation()
    {
      KnownOemDictionary = new Dictionary<string, Oem>
        {
          { $"RALSAVEL EVO", Oem.Ralsavel },
          { $"RALSAVEL VMS", Oem.Ralsavel },
          { $"GALDAVAN", Oem.GaldaVan },
          { $"MACULA", Oem.Macula },
          { $"TELE-VISIONPRO", Oem.BellaVik },
          { $"PRIVAZA MISANOR", Oem.Misanor }
        };

      var table = Quanelin.Localization.Helpers.GetTable();
      ReplacementDictionary = new Dictionary<string, string>();
      // Wraps each table key, so a key "ProductName" is stored as "$(ProductName)".
      foreach (var kv in table)
        ReplacementDictionary[$"$({kv.Key})"] = kv.Value;

      // This indexer throws if the table has no ProductNamePortablePlayer entry, and that would
      // make the whole type initializer fail.
      ReplacementDictionary["$(ProductNameMonitor)"] = ReplacementDictionary["$(ProductNamePortablePlayer)"];

      ProductName = Replace("$(ProductNamePortablePlayer)");
      // Must follow the ProductName assignment, so that "$(ApplicationName)" resolves to the
      // already-substituted name.
      ReplacementDictionary["$(ApplicationName)"] = ProductName;

      ProductVersion = GetProductVersion();
      RegistryRoot = @"Software\CYTETIX\Ralsavel\Client\";
      DefaultMockPassword = "<DEFAULT_MOCK_PASSWORD>";

      // Set before the path properties below, which are all combined with it.
      InstallationDirectory = GetInstallationDirectory();
      UserGuidePath = Path.Combine(InstallationDirectory, Replace("$(ProductNameMonitor) User Guide.pdf"));
      
      AdminConfigPath = Path.Combine(InstallationDirectory, Replace("$(ProductNameMonitor)Admin.config"));
      AdminToolApplicationName = "VMSMonitorAdministrationTool";
      AdminToolApplicationPath = Path.Combine(InstallationDirectory, AdminToolApplicationName);

      HardwareRenderWizardAppName = "VMSRendererTest.exe";
      HardwareRenderWizardAppPath = Path.Combine(InstallationDirectory, HardwareRenderWizardAppName);

      OemName = Replace("$(ProductName)");
      // Reads OemName, so it must come after that property is assigned.
      Oem = GetOem();

      MonitorConfigurationFileExtension = ".lxm";
      VmsClientConfigurationFileExtension = ".lxd";

      MonitorConfigurationSaveFileFilter = $"*{MonitorConfigurationFileExtension}";
      // Opening accepts both the monitor and the client extension, while saving offers only the
      // monitor extension.
      MonitorConfigurationOpenFileFilter = $"*{MonitorConfigurationFileExtension};*{VmsClientConfigurationFileExtension}";
      MonitorConfigurationFileFilterTitle = Replace(Resources.STR_ProductInformation_ConfigurationFile);

    }

    /// <summary>
    /// Uses the file version of the assembly that contains this code, not necessarily that of the
    /// process executable.
    /// </summary>
    private static string GetProductVersion()
    {
      return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
    }

    private static string GetInstallationDirectory()
    {
      // This is the folder of this assembly's file, which every derived path is built under.
      return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// The lookup is case-insensitive by upper-casing, so "Galdavan" maps to Oem.GaldaVan. Unlisted
    /// names map to Oem.Other, never Unknown.
    /// </summary>
    private static Oem GetOem()
    {
      if (!KnownOemDictionary.TryGetValue(OemName.ToUpper(), out var oem))
        return Oem.Other;
      return oem;
    }

    #endregion
    #region Public Members

    public static string ProductName { get; private set; }
    public static string ProductVersion{ get; private set; }

    public static string RegistryRoot { get; private set; }

    public static string DefaultMockPassword { get; private set; }

    public static string InstallationDirectory { get; private set; }

    public static string UserGuidePath { get; private set; }

    public static string AdminConfigPath { get; private set; }

    public static string AdminToolApplicationName { get; private set; }

    public static string AdminToolApplicationPath { get; private set; }

    public static string HardwareRenderWizardAppName { get; private set; }

    public static string HardwareRenderWizardAppPath { get; private set; }

    public static string OemName { get; private set; }

    public static Oem Oem { get; private set; }

    public static string MonitorConfigurationFileExtension { get; private set; }

    public static string VmsClientConfigurationFileExtension { get; private set; }

    public static string MonitorConfigurationSaveFileFilter { get; private set; }

    public static string MonitorConfigurationOpenFileFilter { get; private set; }

    public static string MonitorConfigurationFileFilterTitle { get; private set; }

    #endregion

  }
}
