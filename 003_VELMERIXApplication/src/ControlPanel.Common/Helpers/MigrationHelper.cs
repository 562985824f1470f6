using ControlPanel.Common.Items;
using ControlPanel.Common.Serialization;

namespace ControlPanel.Common.Helpers
{
    public static class MigrationHelper
    {
        /// <summary>
        /// Settings saved without a title or icon take those of their first item.
        /// </summary>
        public static void MigrateItemSettings(ViewItemSettings settings, ControlPanelItemBase item)
        {
            if (string.IsNullOrEmpty(settings.Title))
                settings.Title = item.Title;
            if (string.IsNullOrEmpty(settings.Icon))
                settings.Icon = item.Icon;
        }
    }
}
