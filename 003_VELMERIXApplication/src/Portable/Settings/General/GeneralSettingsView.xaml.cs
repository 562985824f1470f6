/*
 * Code-behind for the general settings view, which loads its XAML layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Portable.Settings.General
{
    public partial class GeneralSettingsView : UserControl
    {
        public GeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
