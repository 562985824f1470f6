/*
 * Edits the application's general settings. It gathers values from the window, watchdog,
 * notification and layout-appearance services into bindable properties, together with the language
 * list. The constructor resolves the services and builds the enum collections before LoadSettings
 * runs, because the loading setters read those collections and services. AcceptChanges writes
 * everything back in one pass. It first applies the language change and the exclusivity password
 * change, which may show dialogs, and then the service settings. Picking an app startup mode
 * enables or disables some main window startup modes and corrects the selection when it is left on
 * a disabled one.
 */
using System;
using System.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using VELMERIX.Common;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Watchdog;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Helpers;
using VELMERIXResources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Settings.General
{
    public class GeneralSettingsViewModel : VELMERIX.Controls.MVVM.ViewModel, IChangeTracking
    {
        private static readonly string WindowTitle = VELMERIXResources.STR_GeneralSettingsViewModel_WindowTitle;

        private readonly WindowService _windowService;
        private readonly WatchdogService _watchdogService;
        private readonly NotificationService _notificationService;
        private readonly LayoutAppearanceService _layoutAppearanceService;

        private Language _language;
        private bool _lockApplication;

        private string _exclusivityModePassword = "123";
        private bool _mock = false;
        private Common.EnumItem _exclusivityMode;
        private Common.EnumItem _selectedAppStartupType;
        private Common.ExtendedEnumItem _selectedMainWinStartupType;
        private bool _isDisconnectOnIdleEnabled;
        private int _disconnectOnIdleTimeout;
        /// <summary>
        /// Timeout in minutes shown when idle disconnect is off, because the stored zero timeout
        /// means disabled.
        /// </summary>
        private static int DefaultDisconnectOnIdleTimeout = 15;

        private bool _isShowMessageBoxOnServerDisconnectionEnabled;
        private bool _isHideDisconnectedServersEnabled;
        private Common.EnumItem _selectedUserIdleReactionMode;
        private bool _exclusivityPasswordChanged;

        private bool _isWatchdogEnabled;
        private bool _isUpdateAvailableNotificationsEnabled;

        public GeneralSettingsViewModel()
        {
            Title = WindowTitle;

            Languages = new BindingCollection<Language>();
            // Assigning through the property marks the password as changed, so the flag is reset
            // right after. Only user edits then count.
            ExclusivityModePassword = ProductInformation.DefaultMockPassword;
            _exclusivityPasswordChanged = false;

            ExclusivityModeType = Common.EnumToCollection.CreateCollection(typeof(Enums.ExclusivityModeType));
            AppStartupMode = Common.EnumToCollection.CreateCollection(typeof(Enums.AppStartupType));
            MainWindowStartupMode = Common.EnumToCollection.CreateExtendedCollection(typeof(Enums.FrameStartupType));
            UserIdleReactionMode = Common.EnumToCollection.CreateCollection(typeof(Enums.UserIdleReactionType));

            _windowService = CurrentDomain.ResolveService<WindowService>();
            _watchdogService = CurrentDomain.ResolveService<WatchdogService>();
            _notificationService = CurrentDomain.ResolveService<NotificationService>();
            _layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();

            LoadSettings();
        }

        public BindingCollection<Language> Languages { get; private set; }

        public Language Language
        {
            get => _language;
            set => SetProperty(ref _language, value);
        }

        public bool LockApplication
        {
            get => _lockApplication;
            set => SetProperty(ref _lockApplication, value);
        }

        public BindingCollection<Common.EnumItem> ExclusivityModeType { get; set; }

        public Common.EnumItem ExclusivityMode
        {
            get => _exclusivityMode;
            set => SetProperty(ref _exclusivityMode, value);
        }

        public string ExclusivityModePassword
        {
            get => _exclusivityModePassword;
            set
            {
                // Only a real change counts. Clearing the password to empty or whitespace makes
                // PasswordExists false and also turns LockApplication off, since locking needs a
                // password.
                if (SetProperty(ref _exclusivityModePassword, value))
                {
                    _exclusivityPasswordChanged = true;
                    PasswordExists = !string.IsNullOrWhiteSpace(value);
                    LockApplication = PasswordExists && LockApplication;
                }
            }
        }

        /// <summary>
        /// The getter ignores _mock and derives the value from the password. Assigning the setter
        /// is how the password setter signals that this property changed.
        /// </summary>
        public bool PasswordExists
        {
            get => !string.IsNullOrWhiteSpace(ExclusivityModePassword);
            set => SetProperty(ref _mock, value);
        }

        public BindingCollection<Common.EnumItem> AppStartupMode { get; set; }

        public Common.EnumItem SelectedAppStartupMode
        {
            get => _selectedAppStartupType;
            set
            {
                // Restore is enabled only for the Regular and Lock startup types, and Maximized
                // only for Regular and Exclusivity. Single requires exactly one item of each in
                // MainWindowStartupMode. If the current main window mode just became disabled, the
                // last enabled item replaces it. For example, choosing Exclusivity while Restore
                // is selected moves the selection off Restore. During LoadSettings the main window
                // selection is still null here, so the check is skipped.
                if (SetProperty(ref _selectedAppStartupType, value))
                {
                    var mode = (Enums.AppStartupType)_selectedAppStartupType.Value;

                    var restore = MainWindowStartupMode.Single(x => (Enums.FrameStartupType)x.Value == Enums.FrameStartupType.Restore);
                    restore.Enabled = mode == Enums.AppStartupType.Regular || mode == Enums.AppStartupType.Lock;

                    var maximized = MainWindowStartupMode.Single(x => (Enums.FrameStartupType)x.Value == Enums.FrameStartupType.Maximized);
                    maximized.Enabled = mode == Enums.AppStartupType.Regular || mode == Enums.AppStartupType.Exclusivity;

                    if (SelectedMainWinStartupMode != null && !SelectedMainWinStartupMode.Enabled)
                        SelectedMainWinStartupMode = MainWindowStartupMode.Last(x => x.Enabled);
                }
            }
        }

        public BindingCollection<Common.ExtendedEnumItem> MainWindowStartupMode { get; set; }

        public Common.ExtendedEnumItem SelectedMainWinStartupMode
        {
            get => _selectedMainWinStartupType;
            set => SetProperty(ref _selectedMainWinStartupType, value);
        }

        public bool IsDisconnectOnIdleEnabled
        {
            get => _isDisconnectOnIdleEnabled;
            set => SetProperty(ref _isDisconnectOnIdleEnabled, value);
        }

        public int DisconnectOnIdleTimeout
        {
            get => _disconnectOnIdleTimeout;
            set => SetProperty(ref _disconnectOnIdleTimeout, value);
        }

        public bool IsShowMessageBoxOnServerDisconnectionEnabled
        {
            get => _isShowMessageBoxOnServerDisconnectionEnabled;
            set => SetProperty(ref _isShowMessageBoxOnServerDisconnectionEnabled, value);
        }

        public bool IsHideDisconnectedServersEnabled
        {
            get => _isHideDisconnectedServersEnabled;
            set => SetProperty(ref _isHideDisconnectedServersEnabled, value);
        }

        public BindingCollection<Common.EnumItem> UserIdleReactionMode { get; set; }

        public Common.EnumItem SelectedUserIdleReactionMode
        {
            get => _selectedUserIdleReactionMode;
            set => SetProperty(ref _selectedUserIdleReactionMode, value);
        }

        public bool IsWatchdogEnabled
        {
            get => _isWatchdogEnabled;
            set => SetProperty(ref _isWatchdogEnabled, value);
        }

        public bool IsUpdateAvailableNotificationsEnabled
        {
            get => _isUpdateAvailableNotificationsEnabled;
            set => SetProperty(ref _isUpdateAvailableNotificationsEnabled, value);
        }

        /// <summary>
        /// Order matters: the language and password steps run first and may show modal dialogs. The
        /// service settings below are applied even if a password dialog is cancelled, because
        /// ApplyExclusivityPassword only returns early from itself.
        /// </summary>
        public void AcceptChanges()
        {
            ApplyLanguage();
            ApplyExclusivityPassword();

            _windowService.Use(s =>
            {
                s.ExclusivityMode = (Enums.ExclusivityModeType)ExclusivityMode.Value;
                s.AppStartupMode = (Enums.AppStartupType)SelectedAppStartupMode.Value;
                s.PrimaryFrameStartupModeMode = (Enums.FrameStartupType)SelectedMainWinStartupMode.Value;
                // A disabled idle disconnect is stored as TimeSpan.Zero, and an enabled one as
                // whole minutes, so 15 becomes 15 minutes.
                s.DisconnectOnUserIdleTimeout = IsDisconnectOnIdleEnabled ? TimeSpan.FromMinutes(DisconnectOnIdleTimeout) : TimeSpan.Zero;
                s.UserIdleReactionMode = (Enums.UserIdleReactionType)SelectedUserIdleReactionMode.Value;
            });

            _watchdogService.IsEnabled = IsWatchdogEnabled;
            _notificationService.IsUpdateAvailableNotificationsEnabled = IsUpdateAvailableNotificationsEnabled;
            _notificationService.IsShowMessageBoxOnServerDisconnectionEnabled = IsShowMessageBoxOnServerDisconnectionEnabled;

            _layoutAppearanceService.IsHideDisconnectedServersEnabled = IsHideDisconnectedServersEnabled;
        }

        public bool IsChanged => false;

        /// <summary>
        /// Creates a Language for each available culture and selects the one equal to the current
        /// culture. If the current culture is not among the available ones, it is added so the
        /// selection always has an entry. The list is sorted ordinally by English name before it
        /// fills Languages.
        /// </summary>
        private void LoadLanguages()
        {
            var currentCultureInfo = CultureInfoConfiguration.GetCultureInfo();

            var infos = CultureInfoConfiguration.GetAvailableCultureInfos();
            var languages = new List<Language>();
            
            foreach (var info in infos)
            {
                var language = new Language(info);
                
                languages.Add(language);

                if (info.Equals(currentCultureInfo))
                    Language = language;
            }

            if (Language == null)
            {
                Language = new Language(currentCultureInfo);
                languages.Add(Language);
            }

            languages.Sort((x, y) => string.CompareOrdinal(x.ToString(), y.ToString()));

            Languages.AddRange(languages);
        }

        /// <summary>
        /// Reverses what AcceptChanges writes. Each selection uses SingleOrDefault, so a stored
        /// value with no matching enum item leaves that selection null.
        /// </summary>
        private void LoadSettings()
        {
            LoadLanguages();

            _windowService.Use(s =>
            {
                ExclusivityMode = ExclusivityModeType.SingleOrDefault(x => (Enums.ExclusivityModeType)x.Value == s.ExclusivityMode);
                // This must come before SelectedMainWinStartupMode is set, because its setter
                // reads MainWindowStartupMode to update the enabled flags.
                SelectedAppStartupMode = AppStartupMode.SingleOrDefault(x => (Enums.AppStartupType)x.Value == s.AppStartupMode);
                SelectedMainWinStartupMode = MainWindowStartupMode.SingleOrDefault(x => (Enums.FrameStartupType)x.Value == s.PrimaryFrameStartupModeMode);
                IsDisconnectOnIdleEnabled = s.DisconnectOnUserIdleTimeout != TimeSpan.Zero;
                // A non-zero stored timeout is shown as whole minutes, truncated, so 90 seconds
                // shows as 1. A zero timeout shows the 15-minute default.
                DisconnectOnIdleTimeout = IsDisconnectOnIdleEnabled ? (int)s.DisconnectOnUserIdleTimeout.TotalMinutes : DefaultDisconnectOnIdleTimeout;
                SelectedUserIdleReactionMode = UserIdleReactionMode.SingleOrDefault(x => (Enums.UserIdleReactionType)x.Value == s.UserIdleReactionMode);
            });

            IsWatchdogEnabled = _watchdogService.IsEnabled;
            IsUpdateAvailableNotificationsEnabled = _notificationService.IsUpdateAvailableNotificationsEnabled;
            IsShowMessageBoxOnServerDisconnectionEnabled = _notificationService.IsShowMessageBoxOnServerDisconnectionEnabled;

            IsHideDisconnectedServersEnabled = _layoutAppearanceService.IsHideDisconnectedServersEnabled;
        }

        /// <summary>
        /// Does nothing when the chosen culture equals the current one. Otherwise it shows a
        /// warning message box over the main frame and then stores the new culture.
        /// </summary>
        private void ApplyLanguage()
        {
            var currentCultureInfo = CultureInfoConfiguration.GetCultureInfo();

            if (Language.Culture.Equals(currentCultureInfo))
                return;

            Controls.MessageBox.Show(_windowService.MainFrame, VELMERIXResources.STR_GeneralSettingsViewModel_LanguageChangedWarning_Message, VELMERIXResources.STR_GeneralSettingsViewModel_LanguageChangedWarning_Title,
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

            CultureInfoConfiguration.SetCultureInfo(Language.Culture);
        }

        /// <summary>
        /// Runs only after the password was edited. In exclusivity mode the current password must
        /// first pass a check dialog. Then a second dialog must be accepted for the new password.
        /// Cancelling either dialog leaves the stored password as it was. A non-empty password is
        /// stored hashed, and an empty one is stored as null.
        /// </summary>
        private void ApplyExclusivityPassword()
        {
            if (!_exclusivityPasswordChanged)
                return;

            // If we are in exclusivity mode - check the current password.
            if (_windowService.IsInExclusivityMode)
            {
                var checkView = new ApplicationLockView();
                var checkViewModel = new ExclusivityModeCheckViewModel();
                var exclusivityCheckDialog = new Controls.Dialog(_windowService.MainFrame, checkView, checkViewModel);
                if (!exclusivityCheckDialog.ShowDialog())
                    return;
            }

            var exceptionView = new ApplicationLockView();
            var exceptionViewModel = new ApplicationLockViewModel(ExclusivityModePassword);
            var newExclusivityPasswordDialog = new Controls.Dialog(_windowService.MainFrame, exceptionView, exceptionViewModel);
            if (!newExclusivityPasswordDialog.ShowDialog())
                return;

            string encryptedPassword = null;
            if (!string.IsNullOrEmpty(ExclusivityModePassword))
                encryptedPassword = VELMERIX.Common.Hashing.Crypto.HashPassword(ExclusivityModePassword);

            _windowService.ExclusivityModePassword = encryptedPassword;
        }
    }

    /// <summary>
    /// Wraps a culture for the language list. ToString gives the English name, which serves both as
    /// the display text and the sort key in LoadLanguages.
    /// </summary>
    public class Language : NotifyPropertyChanged
    {
        public Language(CultureInfo culture)
        {
            Culture = culture;
        }

        /// <summary>
        /// Culture code name, as opposed to the English name returned by ToString.
        /// </summary>
        public string Name => Culture.Name;

        public CultureInfo Culture { get; private set; }

        public override string ToString()
        {
            return Culture.EnglishName;
        }
    }
}
