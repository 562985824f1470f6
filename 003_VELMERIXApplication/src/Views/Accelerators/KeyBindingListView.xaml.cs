using System.Windows.Controls;

namespace VELMERIX.Application.Views.Accelerators
{
	/// <summary>
	/// The key bindings of the input devices (KeyBindingListViewModel).
	/// </summary>
	public partial class KeyBindingListView : UserControl
	{
		public KeyBindingListView()
		{
			InitializeComponent();
		}
	}
}
