using System.Windows.Controls;

namespace VELMERIX.Application.Views.MultiWindow

{
    /// <summary>
    /// Interaction logic for MultiWindowButtonView.xaml
    /// </summary>
    public partial class MultiWindowButtonView : UserControl
    {
        /// <summary>
        /// The code-behind only loads the XAML and holds no logic.
        /// </summary>
        public MultiWindowButtonView() => InitializeComponent();
    }
}
