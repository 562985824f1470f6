using System.Windows.Controls;

namespace VELMERIX.Application.Views.Connections
{
	/// <summary>
	/// The view of the connections dialog.
	/// </summary>
	public partial class ConnectionsView : UserControl
	{
		public ConnectionsView()
		{
			InitializeComponent();
		}
	}
}
