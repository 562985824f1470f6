using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class ViewPortPresenter : UserControl, System.Windows.Markup.IComponentConnector
	{
		internal ViewPortPresenter This;

		bool _contentLoaded;

		public ViewPortPresenter()
		{
			this.InitializeComponent();
		}

		public ViewPortViewModel ViewPort
		{
			get { return (ViewPortViewModel)GetValue(ViewPortProperty); }
			set { SetValue(ViewPortProperty, value); }
		}

		public static readonly DependencyProperty ViewPortProperty = DependencyProperty.Register("ViewPort", typeof(ViewPortViewModel), typeof(ViewPortPresenter), new FrameworkPropertyMetadata(null));

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/VMSMonitor;component/views/layouts/videowalls/viewportpresenter.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1)
			{
				this.This = (ViewPortPresenter)target;
				return;
			}
			this._contentLoaded = true;
		}
	}
}
