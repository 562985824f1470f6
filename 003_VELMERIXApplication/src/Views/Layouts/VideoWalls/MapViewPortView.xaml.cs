using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	/// <summary>
	/// Логика взаимодействия для MapViewPortView.xaml
	/// </summary>
	public partial class MapViewPortView : UserControl
	{
		/// <summary>
		/// Code-behind only loads the XAML; the view has no logic of its own.
		/// </summary>
		public MapViewPortView()
		{
			InitializeComponent();
		}
	}
}
