namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System.Windows.Controls;

    public partial class NotificationFilterView : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content.
        /// </summary>
        public NotificationFilterView()
        {
            InitializeComponent();
        }
    }
}
