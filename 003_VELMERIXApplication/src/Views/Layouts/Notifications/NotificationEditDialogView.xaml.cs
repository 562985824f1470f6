/*
 * Code-behind for the notification edit dialog view; it only loads its markup.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public partial class NotificationEditDialogView : UserControl
    {
        public NotificationEditDialogView()
        {
            InitializeComponent();
        }
    }
}
