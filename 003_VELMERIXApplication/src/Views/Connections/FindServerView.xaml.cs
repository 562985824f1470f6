/*
 * Code-behind for the find-server view; it only loads its XAML.
 */
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;

namespace VELMERIX.Application.Views.Connections
{
	public partial class FindServerView : System.Windows.Controls.UserControl
	{
		public FindServerView()
		{
			InitializeComponent();
		}
	}
}
