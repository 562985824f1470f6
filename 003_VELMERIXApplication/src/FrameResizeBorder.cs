using System.Windows;
using System.Windows.Controls;
using VELMERIX.Application.Services;
using VELMERIX.Application.ViewModels;
using VELMERIX.Application.Views;
using VELMERIX.Application.Views.Dialogs.MessageBox;

namespace VELMERIX.Application
{
    public partial class FrameResizeBorder : UserControl
    {
        /// <summary>
        /// All layout comes from the markup; this class only loads it.
        /// </summary>
        public FrameResizeBorder()
        {
            InitializeComponent();
        }
    }
}
