/*
 * Code-behind for the video walls view; the constructor loads its XAML-defined content.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
    public partial class VideoWallsView : UserControl
    {
        public VideoWallsView()
        {
            this.InitializeComponent();
        }
    }
}
