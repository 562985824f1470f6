using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace VELMERIX.Common
{
  /// <summary>
  /// The user interface language of the application, kept where the other programs of the product
  /// keep it: Garvanex.CultureInfoConfiguration's user settings (the user's hive before the
  /// machine's). English is the default and always available.
  /// </summary>
  public static class CultureInfoConfiguration
  {
    public static CultureInfo CreateDefaultCulture()
    {
      return new CultureInfo(Garvanex.CultureInfoConfiguration.DEFAULT_LOCALE_NAME, true);
    }

    /// <summary>
    /// The preferred culture; the default one when none is stored or the stored LCID is unknown.
    /// </summary>
    public static CultureInfo GetCultureInfo()
    {
      return Garvanex.CultureInfoConfiguration.GetUserPreferredCultureInfo();
    }

    /// <summary>
    /// Stores the preferred culture for the current user. It applies from the next start
    /// (UpdateCulture).
    /// </summary>
    public static void SetCultureInfo(CultureInfo culture)
    {
      Garvanex.CultureInfoConfiguration.SetUserPreferredCultureInfo(culture.LCID);
    }

    /// <summary>
    /// The installed cultures, in stored order; the default culture is added when missing.
    /// </summary>
    public static IList<CultureInfo> GetAvailableCultureInfos()
    {
      return Garvanex.CultureInfoConfiguration.GetUserAvailableCultureInfos();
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
  }
}
