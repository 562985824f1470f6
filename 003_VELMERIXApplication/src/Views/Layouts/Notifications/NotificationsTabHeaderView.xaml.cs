/*
 * Code-behind for the notifications tab header control; its only work is loading the XAML-defined
 * content in the constructor.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// Interaction logic for NotificationsTabHeaderView.xaml
    /// </summary>
    public partial class NotificationsTabHeaderView : UserControl
    {
        public NotificationsTabHeaderView()
        {
            InitializeComponent();
        }
    }
}
