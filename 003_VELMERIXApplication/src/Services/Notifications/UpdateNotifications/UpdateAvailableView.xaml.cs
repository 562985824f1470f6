/*
 * Code-behind for a WPF user control whose content comes from its XAML, loaded by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Services.Notifications.UpdateNotifications
{
    public partial class UpdateAvailableView : UserControl
    {
        public UpdateAvailableView()
        {
            InitializeComponent();
        }
    }
}
