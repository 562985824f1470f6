/*
 * Code-behind for the notifications tab view; it only builds the layout declared in its XAML.
 */
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// Interaction logic for TabItemsView.xaml
    /// </summary>
    public partial class TabItemsView : UserControl
    {
        #region Instance Construction and Destruction

        public TabItemsView()
        {
            // Loads the XAML-defined content; without it the control would render empty.
            InitializeComponent();
        }
        #endregion
    }
}
