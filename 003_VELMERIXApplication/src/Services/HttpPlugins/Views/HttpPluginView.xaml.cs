/*
 * Code-behind for the HTTP plugin view; it only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Services.HttpPlugins.Views
{
	public partial class HttpPluginView : UserControl
	{
		public HttpPluginView()
		{
			InitializeComponent();
		}
	}
}
