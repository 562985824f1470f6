using System.Windows.Controls;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Interaction logic for <see cref="ConfigurationExportPasswordView"/>.
    /// </summary>
    public partial class ConfigurationExportPasswordView : UserControl
    {
        /// <summary>
        /// Creates a new <see cref="ConfigurationExportPasswordView"/> instance.
        /// </summary>
        public ConfigurationExportPasswordView()
        {
            InitializeComponent();

            // Focus goes to the password box, so typing can start as soon as the dialog opens
            // (the box that the bound PasswordBindingBehavior holds).
            ((System.Windows.UIElement)PasswordBox.Content).Focus();
        }
    }
}
