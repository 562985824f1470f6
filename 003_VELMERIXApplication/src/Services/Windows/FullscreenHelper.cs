namespace VELMERIX.Application.Services.Windows
{
    public static class FullscreenHelper
    {
        /// <summary>
        /// The stored exclusivity mode setting (the values of Views.Settings.Enums.ExclusivityModeType);
        /// Off: the application starts out of exclusivity mode.
        /// </summary>
        public enum ExclusivityMode
        {
            Off = 0
        }
    }
}
