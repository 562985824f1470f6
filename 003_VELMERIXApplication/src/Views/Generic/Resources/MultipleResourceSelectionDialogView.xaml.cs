using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic.Resources
{
    /// <summary>
    /// A view that provides possibility for selecting resources.
    /// </summary>
    public partial class MultipleResourceSelectionDialogView : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public MultipleResourceSelectionDialogView()
        {
            // Loads the companion XAML markup, which defines this view's content.
            InitializeComponent();
        }
    }
}
