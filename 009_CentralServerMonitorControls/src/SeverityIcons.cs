using CentralServer;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The resource keys of the severity icons of the theme.
    /// </summary>
    public static class SeverityIcons
    {
        /// <summary>
        /// The key of the 16 px icon, e.g. "Icon16_SeverityWarning".
        /// </summary>
        public static string GetIcon16(Severity severity)
        {
            return "Icon16_Severity" + severity;
        }
    }
}
