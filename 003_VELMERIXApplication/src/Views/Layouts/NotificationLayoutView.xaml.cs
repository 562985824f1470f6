/*
 * Code-behind for a notification layout view: a right mouse press on a description TextBlock
 * copies its text to the clipboard.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Layouts {
	/// <summary>
	/// Interaction logic for NotificationLayoutView.xaml
	/// </summary>
	public partial class NotificationLayoutView : UserControl {
		public NotificationLayoutView() {
			InitializeComponent();
		}

		private void OnDescriptionRightMouseDown(object sender, MouseButtonEventArgs e) {
			System.Windows.Clipboard.SetText(((TextBlock)sender).Text);
		}
	}
}
