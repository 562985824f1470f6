using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	/// <summary>
	/// Логика взаимодействия для ControlPanelViewPortView.xaml
	/// </summary>
	public partial class ControlPanelViewPortView : UserControl
	{
		/// <summary>
		/// Code-behind only loads the XAML; the view has no logic of its own.
		/// </summary>
		public ControlPanelViewPortView()
		{
			InitializeComponent();
		}
	}
}
