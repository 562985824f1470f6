using System.Windows.Controls;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Interaction logic for <see cref="ConfigurationImportPasswordView"/>.
    /// </summary>
    public partial class ConfigurationImportPasswordView : UserControl
    {
        /// <summary>
        /// Creates a new <see cref="ConfigurationImportPasswordView"/> instance.
        /// </summary>
        public ConfigurationImportPasswordView()
        {
            InitializeComponent();

            // Focus goes to the password box, so typing can start as soon as the dialog opens
            // (the box that the bound PasswordBindingBehavior holds).
            ((System.Windows.UIElement)PasswordBox.Content).Focus();
        }
    }
}
