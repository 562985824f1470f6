/*
 * Code-behind for the archive-sequence layout user control. It only runs InitializeComponent, so
 * all of its content comes from the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ArchiveSequence
{ 
    public partial class LayoutView : UserControl
    {
        public LayoutView()
        {
            InitializeComponent();
        }
    }
}
