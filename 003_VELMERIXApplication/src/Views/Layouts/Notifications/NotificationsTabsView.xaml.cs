/*
 * Code-behind that only loads the notifications tabs view markup.
 */
namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System.Windows.Controls;

    public partial class NotificationsTabsView : UserControl
    {
        public NotificationsTabsView()
        {
            InitializeComponent();
        }
    }
}
