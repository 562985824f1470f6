/*
 * Code-behind for the notification edit view; it only loads its markup.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public partial class NotificationEditView : UserControl
    {
        public NotificationEditView()
        {
            InitializeComponent();
        }
    }
}
