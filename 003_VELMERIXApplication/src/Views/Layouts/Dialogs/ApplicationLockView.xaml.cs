using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// The view of the application lock dialog, of the dialog that asks a new exclusivity mode
	/// password again, and of the check of the current one.
	/// </summary>
	public partial class ApplicationLockView : UserControl
	{
		public ApplicationLockView()
		{
			InitializeComponent();
			Loaded += OnLoaded;
		}

		/// <summary>
		/// Typing can start as soon as the dialog opens.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			PasswordBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
			Loaded -= OnLoaded;
		}
	}
}
