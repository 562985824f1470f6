/*
 * Code-behind for the multiple-resource selection dialog; it only loads the layout declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
    /// <summary>
    /// Interaction logic for MultipleResourceSelectionDialogView.xaml
    /// </summary>
    public partial class MultipleResourceSelectionDialogView : UserControl
    {
        #region Instance Construction and Destruction

        public MultipleResourceSelectionDialogView()
        {
            // Builds the visual tree from the XAML, which the view model's bindings depend on.
            InitializeComponent();
        }
        #endregion
    }
}
