/*
 * Code-behind for the motion incident tile view; the constructor only loads the XAML-defined
 * layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    /// <summary>
    /// Interaction logic for MotionIncidentView.xaml
    /// </summary>
    public partial class MotionIncidentView : UserControl
    {
        public MotionIncidentView()
        {
            InitializeComponent();
        }
    }
}
