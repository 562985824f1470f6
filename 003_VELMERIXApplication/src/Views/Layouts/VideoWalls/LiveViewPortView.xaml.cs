using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	/// <summary>
	/// Логика взаимодействия для LiveViewPortView.xaml
	/// </summary>
	public partial class LiveViewPortView : UserControl
	{
		/// <summary>
		/// Code-behind only loads the XAML; the view has no logic of its own.
		/// </summary>
		public LiveViewPortView()
		{
			InitializeComponent();
		}
	}
}
