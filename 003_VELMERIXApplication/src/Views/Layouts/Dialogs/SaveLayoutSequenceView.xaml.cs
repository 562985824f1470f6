using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Interaction logic for SaveLayoutSequenceView.xaml
	/// </summary>
	public partial class SaveLayoutSequenceView : UserControl
	{
		public SaveLayoutSequenceView()
		{
			// The view only loads its XAML and has no logic of its own.
			InitializeComponent();
		}
	}
}
