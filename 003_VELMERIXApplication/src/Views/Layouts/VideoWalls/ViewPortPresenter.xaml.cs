/*
 * User control that shows one ViewPortViewModel. The view port is supplied through the ViewPort
 * dependency property so it can be bound from XAML, and it defaults to null.
 */
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public partial class ViewPortPresenter : UserControl
	{
		public ViewPortPresenter()
		{
			this.InitializeComponent();
		}

		public ViewPortViewModel ViewPort
		{
			get { return (ViewPortViewModel)GetValue(ViewPortProperty); }
			set { SetValue(ViewPortProperty, value); }
		}

		/// <summary>
		/// Registered with null metadata defaults and no change callback.
		/// </summary>
		public static readonly DependencyProperty ViewPortProperty = DependencyProperty.Register("ViewPort", typeof(ViewPortViewModel), typeof(ViewPortPresenter), new FrameworkPropertyMetadata(null));
	}
}
