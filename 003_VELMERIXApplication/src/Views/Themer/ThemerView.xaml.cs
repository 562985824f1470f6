using System.Windows.Controls;

namespace VELMERIX.Application.Views.Themer
{
	/// <summary>
	/// The view of ThemerViewModel (the File menu's colour picker).
	/// </summary>
	public partial class ThemerView : UserControl
	{
		public ThemerView()
		{
			InitializeComponent();
		}
	}
}
