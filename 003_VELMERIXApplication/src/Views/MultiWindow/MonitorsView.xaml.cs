using System.Windows.Controls;

namespace VELMERIX.Application.Views.MultiWindow

{
    /// <summary>
    /// Interaction logic for MonitorsView.xaml
    /// </summary>
    public partial class MonitorsView : UserControl
    {
        /// <summary>
        /// The code-behind only loads the XAML and holds no logic.
        /// </summary>
        public MonitorsView() => InitializeComponent();
    }
}
