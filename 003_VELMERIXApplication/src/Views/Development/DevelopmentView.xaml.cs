using System.Windows.Controls;

namespace VELMERIX.Application.Views.Development
{
    /// <summary>
    /// The development window the file menu opens (non-modal); it holds no tools.
    /// </summary>
    public partial class DevelopmentView : UserControl
    {
        public DevelopmentView()
        {
            InitializeComponent();
        }
    }
}
