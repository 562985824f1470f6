/*
 * Code-behind for a user control that only loads its markup content.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ArchiveSequence
{
    public partial class ImagePortView : UserControl
    {
        public ImagePortView()
        {
            InitializeComponent();
        }
    }
}
