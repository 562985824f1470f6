/*
 * Code-behind for the video walls pane; the constructor loads its XAML-defined content.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls.Panes
{
	public partial class VideoWallsPaneView : UserControl
	{
		public VideoWallsPaneView()
		{
			this.InitializeComponent();
		}
	}
}
