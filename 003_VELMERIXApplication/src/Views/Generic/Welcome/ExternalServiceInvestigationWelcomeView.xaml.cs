/*
 * Code-behind for a welcome user control; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic.Welcome
{
    /// <summary>
    /// Interaction logic for ExternalServiceInvestigationWelcomeView.xaml
    /// </summary>
    public partial class ExternalServiceInvestigationWelcomeView : UserControl
    {
        public ExternalServiceInvestigationWelcomeView()
        {
            InitializeComponent();
        }
    }
}
