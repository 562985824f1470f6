using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	/// <summary>
	/// Interaction logic for StatusOverlayView.xaml
	/// </summary>
	public partial class StatusOverlayView : UserControl
	{
		/// <summary>
		/// Code-behind only loads the markup; there is no logic here.
		/// </summary>
		public StatusOverlayView()
		{
			InitializeComponent();
		}
	}
}
