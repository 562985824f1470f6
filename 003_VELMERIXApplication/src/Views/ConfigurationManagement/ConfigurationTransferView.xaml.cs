using System.Windows.Controls;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Interaction logic for <see cref="ConfigurationTransferView"/>, the view of both the import
    /// and the export dialog.
    /// </summary>
    public partial class ConfigurationTransferView : UserControl
    {
        /// <summary>
        /// Creates a new <see cref="ConfigurationTransferView"/> instance.
        /// </summary>
        public ConfigurationTransferView()
        {
            InitializeComponent();
        }
    }
}
