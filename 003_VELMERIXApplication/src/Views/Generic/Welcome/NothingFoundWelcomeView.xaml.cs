using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic.Welcome
{
    /// <summary>
    /// Represents the Generic View displayed when the Search Result does not return any match. 
    /// </summary>
    public partial class NothingFoundWelcomeView : UserControl
    {
        /// <summary>
        /// Instantiates a new instance of NothingFoundWelcomeView, derived from the UserControl class and implements the IComponentConnector 
        /// interface. 
        /// </summary>
        public NothingFoundWelcomeView()
        {
            // InitializeComponent loads the view from its XAML; no other setup happens in code.
            InitializeComponent();
        }
    }
}
