/*
 * Backs the password view with two commands: the check command compares the typed password with
 * the window service's stored hash, and the cancel command sets a false result. A wrong password
 * shows an error message over the window of the control that ran the command.
 */
using System.Windows;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common.Hashing;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using CurrentDomain = VELMERIX.Application.Domains.CurrentDomain;
using Resources = VELMERIX.Application.Properties.Resources;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Asks for the exclusivity mode password in the lock dialog's view: the dialog returns true
	/// once the password matches the stored hash, false when it is cancelled.
	/// </summary>
	public class ExclusivityModeCheckViewModel : DialogViewModel
	{
		private string _unlockPassword;

		public ExclusivityModeCheckViewModel()
		{
			Title = Resources.STR_ExclusivityModeCheckViewModel_ExclusivityModeTitle;
			AppLockDescription = Resources.STR_ExclusivityModeCheckViewModel_AppLockString;
			ButtonLockText = Resources.DIALOG_BUTTON_Check;
			ButtonHideText = Resources.DIALOG_BUTTON_Cancel;
			CanClose = true;

			UnlockDialogCommand = new WindowRelayCommand(OnUnlockDialogCommand);
			HideDialogCommand = new WindowRelayCommand((sender, parameter) => DialogResult = false);
		}

		public IWindowCommand UnlockDialogCommand { get; private set; }

		public IWindowCommand HideDialogCommand { get; private set; }

		public string UnlockPassword
		{
			get { return _unlockPassword; }
			set { SetProperty(ref _unlockPassword, value); }
		}

		public string AppLockDescription { get; private set; }

		public string ButtonLockText { get; private set; }

		public string ButtonHideText { get; private set; }

		private void OnUnlockDialogCommand(object sender, object parameter)
		{
			// A null password, before anything is typed, is checked as an empty string; the hash
			// is read from the window service at each check.
			if (Crypto.VerifyHashedPassword(CurrentDomain.ResolveService<WindowService>().ExclusivityModePassword, UnlockPassword ?? string.Empty))
			{
				DialogResult = true;
				return;
			}

			// The cast requires the command's sender to be a DependencyObject; any other sender
			// makes it throw.
			MessageBox.Show(Window.GetWindow((DependencyObject)sender),
				Resources.STR_ExclusivityModeCheckViewModel_AppLockIncorectPassword,
				Resources.DIALOG_TITLE_Warning,
				MessageBoxButton.OK,
				MessageBoxImage.Error,
				Resources.STR_ExclusivityModeCheckViewModel_AppLockIncorectDescription);
			// Clearing the entry after the message leaves an empty field for the next try.
			UnlockPassword = string.Empty;
		}
	}
}
