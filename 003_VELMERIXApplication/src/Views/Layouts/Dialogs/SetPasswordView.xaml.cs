using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Interaction logic for SetPasswordView.xaml
	/// </summary>
	public partial class SetPasswordView : UserControl
	{
		public SetPasswordView()
		{
			InitializeComponent();
			Loaded += OnLoaded;
		}

		/// <summary>
		/// Pri nacteni okna je nastaven pristup do text boxu.
		/// </summary>
		/// <param name="sender">Okno.</param>
		/// <param name="routedEventArgs">Parametr okna.</param>
		private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// WPF can raise Loaded more than once, so focus is set on the first load only and the
			// handler is then removed.
			CurrentPassword.Focus();
			Loaded -= OnLoaded;
		}
	}
}
