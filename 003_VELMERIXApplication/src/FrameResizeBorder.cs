/*
 * Code-behind for a XAML user control, whose constructor only loads its markup via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Application.Services;
using VELMERIX.Application.Views;

namespace VELMERIX.Application
{
    public partial class FrameResizeBorder : UserControl
    {
        public FrameResizeBorder()
        {
            InitializeComponent();
        }
    }
}
