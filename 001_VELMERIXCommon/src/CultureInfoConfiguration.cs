using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.Win32;

namespace VELMERIX.Common
{
  /// <summary>
  /// The user interface language of the application. It is kept where the other programs of the
  /// product keep it (see Garvanex.CultureInfoConfiguration): under the Locale key, "Default" holds
  /// the preferred LCID as a DWORD (the user's hive before the machine's) and "Availability" the
  /// installed LCIDs, comma separated. English is the default and always available.
  /// </summary>
  public static class CultureInfoConfiguration
  {
    private const string LocaleKey = @"SOFTWARE\CYTETIX\RalsaVel\Locale";
    private const string PreferredValueName = "Default";
    private const string AvailableValueName = "Availability";
    private const string DefaultCultureName = "en";

    private static readonly RegistryHive[] UserHives = { RegistryHive.CurrentUser, RegistryHive.LocalMachine };

    public static CultureInfo CreateDefaultCulture()
    {
      return new CultureInfo(DefaultCultureName, true);
    }

    /// <summary>
    /// The preferred culture; the default one when none is stored or the stored LCID is unknown.
    /// </summary>
    public static CultureInfo GetCultureInfo()
    {
      object value = ReadValue(PreferredValueName);
      if (value is int lcid && lcid != 0)
      {
        try
        {
          return CreateCulture(lcid);
        }
        catch (CultureNotFoundException)
        {
        }
      }

      return CreateDefaultCulture();
    }

    /// <summary>
    /// Stores the preferred culture for the current user. It applies from the next start
    /// (UpdateCulture).
    /// </summary>
    public static void SetCultureInfo(CultureInfo culture)
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LocaleKey))
      {
        key.SetValue(PreferredValueName, culture.LCID, RegistryValueKind.DWord);
      }
    }

    /// <summary>
    /// The installed cultures, in stored order; entries that are no LCID are skipped. The default
    /// culture is added when missing.
    /// </summary>
    public static IList<CultureInfo> GetAvailableCultureInfos()
    {
      var cultures = new List<CultureInfo>();
      if (ReadValue(AvailableValueName) is string lcids)
      {
        foreach (string item in lcids.Split(','))
        {
          if (int.TryParse(item, out int lcid))
          {
            try
            {
              cultures.Add(CreateCulture(lcid));
            }
            catch (CultureNotFoundException)
            {
            }
          }
        }
      }

      CultureInfo defaultCulture = CreateDefaultCulture();
      if (cultures.All(x => x.LCID != defaultCulture.LCID))
      {
        cultures.Add(defaultCulture);
      }

      return cultures;
    }

    /// <summary>
    /// Makes the preferred culture the user interface culture of this thread and of threads
    /// started later.
    /// </summary>
    public static void UpdateCulture()
    {
      CultureInfo culture = GetCultureInfo();
      Thread.CurrentThread.CurrentUICulture = culture;
      CultureInfo.DefaultThreadCurrentUICulture = culture;
    }

    /// <summary>
    /// The culture of an LCID, raised to its neutral parent while that has the same LCID, so a
    /// stored and a listed LCID give equal cultures.
    /// </summary>
    private static CultureInfo CreateCulture(int lcid)
    {
      var culture = new CultureInfo(lcid, true);
      while (!Equals(culture.Parent, CultureInfo.InvariantCulture) && culture.Parent.LCID == lcid)
      {
        culture = culture.Parent;
      }

      return culture;
    }

    private static object ReadValue(string name)
    {
      foreach (RegistryHive hive in UserHives)
      {
        try
        {
          using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
          using (RegistryKey key = root.OpenSubKey(LocaleKey))
          {
            object value = key?.GetValue(name);
            if (value != null)
            {
              return value;
            }
          }
        }
        catch (Exception exception) when (exception is System.Security.SecurityException || exception is UnauthorizedAccessException || exception is System.IO.IOException)
        {
        }
      }

      return null;
    }
  }
}
