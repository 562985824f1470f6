using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.ViewPortOverlays
{
	/// <summary> Interaction logic for OverlaysListView.xaml </summary>
	public partial class OverlaysListView : UserControl
	{
		#region Constructors

		public OverlaysListView()
		{
			// Loads the XAML. The list has no code-behind logic beyond this.
			InitializeComponent();
		}

		#endregion
	}
}
