using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
	public partial class PaneView : UserControl
	{
		/// <summary>
		/// Only loads the markup declared in PaneView.xaml.
		/// </summary>
		public PaneView()
		{
			InitializeComponent();
		}
	}
}
