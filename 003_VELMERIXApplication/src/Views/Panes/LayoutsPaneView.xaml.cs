using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
	public partial class LayoutsPaneView : UserControl
	{
		/// <summary>
		/// Only loads the markup declared in LayoutsPaneView.xaml.
		/// </summary>
		public LayoutsPaneView()
		{
			InitializeComponent();
		}
	}
}
