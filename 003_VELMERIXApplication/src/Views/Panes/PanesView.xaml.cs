using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
	public partial class PanesView : UserControl
	{
		/// <summary>
		/// Only loads the markup declared in PanesView.xaml.
		/// </summary>
		public PanesView()
		{
			InitializeComponent();
		}
	}
}
