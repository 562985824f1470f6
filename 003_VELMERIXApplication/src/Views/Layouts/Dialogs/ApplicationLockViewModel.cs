using VELMERIX.Application.Properties;
using VELMERIX.Application.Services;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common.Hashing;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using CurrentDomain = VELMERIX.Application.Domains.CurrentDomain;
using System.Windows;
using Resources = VELMERIX.Application.Properties.Resources;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// View modelu pro dialog zamknuti application a vytvoreni pristupoveho hesla.
	/// </summary>
	public class ApplicationLockViewModel : DialogViewModel
	{
		private static readonly string AppLockString = Resources.STR_ApplicationLockViewModel_AppLockString;
		private static readonly string AppUnlockString = Resources.STR_ApplicationLockViewModel_AppUnlockString;
		private static readonly string AppLockOnMessage = Resources.STR_ApplicationLockViewModel_AppLockOnMessage;
		private static readonly string AppLockOnDescription = Resources.STR_ApplicationLockViewModel_AppLockOnDescription;
		private static readonly string AppLockIncorectPassword = Resources.STR_ApplicationLockViewModel_AppLockIncorectPassword;
		private static readonly string AppLockIncorectDescription = Resources.STR_ApplicationLockViewModel_AppLockIncorectDescription;

		private readonly WindowService _windowService;
		/// <summary>
		/// Drives the fade: each tick adds the current factor to the dialog's Opacity.
		/// </summary>
		private readonly DispatcherTimer _opacityTimer = new DispatcherTimer();
		private readonly string _testedPassword;

		private string _unlockPassword;
		private bool _isLocked;
		private string _appLockDescription;
		private string _buttonLockText;
		private string _buttonHideText;
		private Dialog _dialog;
		private double _changeOpacityFactor;

		/// <summary>
		/// Konstruktor view modelu pro odemknuti.
		/// </summary>
		public ApplicationLockViewModel()
		{
			_windowService = CurrentDomain.ResolveService<WindowService>();

			UnlockDialogCommand = new WindowRelayCommand(OnUnlockDialogCommand);
			HideDialogCommand = new WindowRelayCommand(OnHideDialogCommand);

			Title = Resources.DIALOG_TITLE_AppLock;
			AppLockDescription = AppLockString;
			ButtonLockText = Resources.DIALOG_BUTTON_Lock;
			ButtonHideText = Resources.DIALOG_BUTTON_Cancel;
			CanClose = true;
			ShowTitleBar = false;

			_opacityTimer.Tick += OnOpacityTimerTick;
			// At 0.05 s per tick, a fade of -0.1 from 1 to 0 takes about 10 ticks (0.5 s), -0.2
			// about 5 ticks, and +0.3 from 0 about 4 ticks (0.3, 0.6, 0.9, then clamped to 1).
			_opacityTimer.Interval = TimeSpan.FromSeconds(0.05);
		}

		/// <summary>
		/// Konstruktor pro retype hesla.
		/// </summary>
		/// <param name="testedPassword">Odemykaci heslo.</param>
		public ApplicationLockViewModel(string testedPassword) : this()
		{
			// A non-null tested password switches the unlock command to a plain comparison with
			// this value instead of the stored hash check.
			_testedPassword = testedPassword;
			Title = Resources.DIALOG_TITLE_AppRetype;
			ButtonLockText = Resources.DIALOG_BUTTON_Set;
		}

		/// <summary>
		/// Konstruktor pres poskytnuti aktualniho stavu zamknuti application.
		/// </summary>
		/// <param name="isLocked">Je-li duvod pro zavolani dialogu zamknuti aplikace?</param>
		public ApplicationLockViewModel(bool isLocked) : this()
		{
			IsLocked = isLocked;
		}

		/// <summary>
		/// Prikaz pro odemknuti okna.
		/// </summary>
		public IWindowCommand UnlockDialogCommand { get; private set; }

		/// <summary>
		/// Prikaz pro skryti dialogu.
		/// </summary>
		public IWindowCommand HideDialogCommand { get; private set; }

		/// <summary>
		/// Zda je application zamknuta.
		/// </summary>
		public bool IsLocked
		{
			get { return _isLocked; }
			set
			{
				// Changes are pushed only when the value differs. While locked, CanClose is false,
				// so the dialog cannot be closed and can only be hidden.
				if (SetProperty(ref _isLocked, value))
				{
					_windowService.IsLockedApplication = value;
					CanClose = !_isLocked;
					AppLockDescription = _isLocked ? AppUnlockString : AppLockString;
					Title = _isLocked ? Resources.DIALOG_TITLE_AppUnlock : Resources.DIALOG_TITLE_AppLock;
					ButtonLockText = _isLocked ? Resources.DIALOG_BUTTON_Unlock : Resources.DIALOG_BUTTON_Lock;
					ButtonHideText = _isLocked ? Resources.DIALOG_BUTTON_Hide : Resources.DIALOG_BUTTON_Cancel;
				}
			}
		}

		/// <summary>
		/// Odemykaci heslo zamknuteho application.
		/// </summary>
		public string UnlockPassword
		{
			get { return _unlockPassword; }
			set { SetProperty(ref _unlockPassword, value); }
		}

		/// <summary>
		/// Popis k zavreni application.
		/// </summary>
		public string AppLockDescription
		{
			get { return _appLockDescription; }
			set { SetProperty(ref _appLockDescription, value); }
		}

		/// <summary>
		/// Text tlacitka pro stav zamku pri nastavovani zameku.
		/// </summary>
		public string ButtonLockText
		{
			get { return _buttonLockText; }
			set { SetProperty(ref _buttonLockText, value); }
		}

		/// <summary>
		/// Text tlacitka pro stav skrtyi okna pri nastavovani zameku.
		/// </summary>
		public string ButtonHideText
		{
			get { return _buttonHideText; }
			set { SetProperty(ref _buttonHideText, value); }
		}

		/// <summary>
		/// Vola funkci uzamceni aplikace. Metoda je vyuzita v pripade kdy se potrebuje
		/// zamykani aplikace provest bez vyziadani od uzivatele potvrzeni.
		/// </summary>
		public void LockWithoutPrompt(object sender)
		{
			// If this check fails, nothing changes: the main frame stays in its mode and the
			// dialog stays open.
			if (!_windowService.CheckExclusivityModePassword())
			{
				return;
			}
			// First() throws InvalidOperationException when there is no frame without a parent
			// frame.
			_windowService.ChildrenWindowsList.Where(w => ((w is Frame) && ((Frame) w).ParentFrame == null)).First()
				.SendMessage(new WindowServiceMessage(WindowServiceMessageType.FullScreen, null));

			// IsLocked is not changed here, so with IsLocked false this closes the dialog with a
			// true result.
			OnHideDialogCommand(sender, null);
		}

		/// <summary>
		/// Metoda volana po zadani hesla pro zamknuti application.
		/// </summary>
		/// <param name="sender">Dialog.</param>
		/// <param name="parameter">Parametr.</param>
		private void OnUnlockDialogCommand(object sender, object parameter)
		{
			// The sender must be an element inside a Dialog window; otherwise the cast throws or
			// the check below throws.
			_dialog = (Dialog)Window.GetWindow((DependencyObject)sender);

			if (_dialog == null)
			{
				throw new InvalidOperationException();
			}

			if (_testedPassword != null)
			{
				// A field that was never typed into is compared as an empty string.
				if (UnlockPassword == null)
				{
					UnlockPassword = string.Empty;
				}

				if (_testedPassword == UnlockPassword)
				{
					DialogResult = true;
				}
				else
				{
					MessageBox.Show(_dialog, AppLockIncorectPassword,
						Resources.DIALOG_TITLE_Warning,
						MessageBoxButton.OK,
						MessageBoxImage.Error,
						AppLockIncorectDescription);
					UnlockPassword = string.Empty;
				}
			}
			else
			{
				if (
						Crypto.VerifyHashedPassword(CurrentDomain.ResolveService<WindowService>().ExclusivityModePassword,
							UnlockPassword))
				{
					// This branch tests the state before the toggle below. Locking shows the
					// message, switches to full screen, then fades the dialog out.
					if (!IsLocked)
					{
						MessageBox.Show(_dialog, AppLockOnMessage,
							Resources.DIALOG_TITLE_Warning,
							MessageBoxButton.OK,
							MessageBoxImage.Asterisk,
							AppLockOnDescription);

						_windowService.ChildrenWindowsList.Where(w => ((w is Frame) && ((Frame) w).ParentFrame == null))
							.First()
							.SendMessage(new WindowServiceMessage(WindowServiceMessageType.FullScreen, null));

						// Any key pressed while the dialog is faded out brings it back.
						_dialog.PreviewKeyDown += dialog_KeyDown;
						ChangeDialogOpacity(-0.1);

						UnlockPassword = string.Empty;
					}
					else
					{
						// Unlocking closes the dialog and returns the main frame to normal mode.
						DialogResult = true;
						_windowService.ChildrenWindowsList.Where(w => ((w is Frame) && ((Frame)w).ParentFrame == null))
							.First().SendMessage(new WindowServiceMessage(WindowServiceMessageType.NormalMode, null));
					}
					// The toggle happens only after a correct password and after the branch for
					// the old state has run.
					IsLocked = !IsLocked;
				}
				else
				{
					MessageBox.Show(_dialog, AppLockIncorectPassword,
						Resources.DIALOG_TITLE_Warning,
						MessageBoxButton.OK,
						MessageBoxImage.Error,
						AppLockIncorectDescription);
					UnlockPassword = string.Empty;
				}
			}
		}

		/// <summary>
		/// Metoda pro skryti dialogu.
		/// </summary>
		/// <param name="sender">Dialog.</param>
		/// <param name="parameter">Parametr.</param>
		private void OnHideDialogCommand(object sender, object parameter)
		{
			_dialog = (Dialog) Window.GetWindow((DependencyObject) sender);
			UnlockPassword = string.Empty;

			if (IsLocked)
			{
				_dialog.PreviewKeyDown += dialog_KeyDown;
				// While locked, hiding fades the dialog out instead of closing it.
				ChangeDialogOpacity(-0.2);
			}
			else
			{
				DialogResult = true;
			}
		}

		/// <summary>
		/// Udalost jezdice klavesnice pri otevrenem dialogu.
		/// </summary>
		/// <param name="sender">Dialog.</param>
		/// <param name="e">Parametr</param>
		private void dialog_KeyDown(object sender, KeyEventArgs e)
		{
			_dialog = (Dialog) sender;
			if (IsLocked)
			{
				// The handler detaches after the first key so later keys do not restart the
				// fade-in.
				ChangeDialogOpacity(0.3);
				_dialog.PreviewKeyDown -= dialog_KeyDown;
			}
		}

		#region DialogTransparency

		/// <summary>
		/// Metoda pro zabezpeceni plynulosti pri zmene transparetni dialogu.
		/// </summary>
		/// <param name="factor">Faktor transparentnosti.</param>
		private void ChangeDialogOpacity(double factor)
		{
			// A zero factor would never leave the 0..1 range, so the timer would never stop.
			if (Math.Abs(factor) < 0.0001)
			{
				throw new ArgumentException("Factor cannot be zero.");
			}

			_changeOpacityFactor = factor;
			_opacityTimer.Start();
		}

		/// <summary>
		/// Udalost zmeny timeru pri odemknutem okne.
		/// </summary>
		/// <param name="sender">Dialog.</param>
		/// <param name="e">Parametr</param>
		private void OnOpacityTimerTick(object sender, EventArgs e)
		{
			// _dialog must be set before the timer starts, because every path that starts a fade
			// sets it first.
			double newDialogOpacity = _dialog.Opacity;
			newDialogOpacity += _changeOpacityFactor;

			// The timer stops only on the tick that would leave the 0..1 range, and that tick
			// clamps the value.
			if (newDialogOpacity < 0 || newDialogOpacity > 1)
			{
				newDialogOpacity = Math.Max(0, Math.Min(1, newDialogOpacity));
				_opacityTimer.Stop();
			}

			_dialog.Opacity = newDialogOpacity;
		}

		#endregion
	}
}
