/*
 * Code-behind for the subtitle properties view; it only loads its XAML layout.
 */
using System.Windows.Controls;
using VELMERIX.Application.Services.Libraries;

namespace VELMERIX.Application.Views.Settings.Export
{
    public partial class SubtitlesPropertiesView : UserControl
    {
        public SubtitlesPropertiesView()
        {
            InitializeComponent();
        }
    }
}
