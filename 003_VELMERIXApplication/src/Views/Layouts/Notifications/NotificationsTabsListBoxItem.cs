using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// The container of one tab in <see cref="NotificationsTabsListBox"/>; a theme style keyed by
    /// this type applies to it.
    /// </summary>
    internal class NotificationsTabsListBoxItem : ListBoxItem
    {
        static NotificationsTabsListBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationsTabsListBoxItem), new FrameworkPropertyMetadata(typeof(NotificationsTabsListBoxItem)));
        }
    }
}
