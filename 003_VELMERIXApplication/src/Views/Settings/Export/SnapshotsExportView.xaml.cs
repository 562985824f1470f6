/*
 * Code-behind for the snapshot export settings view; it only loads its XAML layout.
 */
using System.Windows.Controls;
using VELMERIX.Application.Services.Libraries;

namespace VELMERIX.Application.Views.Settings.Export
{
    public partial class SnapshotsExportView : UserControl
    {
        public SnapshotsExportView()
        {
            InitializeComponent();
        }
    }
}
