using System.ComponentModel;
using System.Windows.Input;

using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Controls;

using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Defines a view model for configuration password dialog.
    /// </summary>
    public class ConfigurationExportPasswordViewModel : DialogViewModel, IDataErrorInfo
    {
        #region Fields

        private string _password;

        private string _repeatedPassword;

        private readonly DataErrorInfoHandler _dataErrorInfoHandler = new DataErrorInfoHandler();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="ConfigurationExportPasswordViewModel"/> instance.
        /// </summary>
        public ConfigurationExportPasswordViewModel()
        {
            Title = Resources.STR_ConfigurationExportPasswordViewModel_Title;

            // OK is enabled only when the error handler reports every registered property valid.
            OkCommand = new RelayCommand(OnOkCommand, CanOkCommand);

            ProceedWithoutPasswordCommand = new RelayCommand(OnProceedWithoutPasswordCommand, CanProceedWithoutPasswordCommand);

            // Validation is per property. Error always returns null, so every message comes from
            // these two handlers.
            _dataErrorInfoHandler.RegisterHandler(nameof(Password), PasswordErrorHandler);

            _dataErrorInfoHandler.RegisterHandler(nameof(RepeatedPassword), RepeatedPasswordErrorHandler);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets apply changes command.
        /// </summary>
        /// <value>
        /// Define an apply changes command.
        /// </value>
        public ICommand OkCommand { get; set; }

        /// <summary>
        /// Gets or sets command to proceed with no password.
        /// </summary>
        public ICommand ProceedWithoutPasswordCommand { get; set; }

        /// <summary>
        /// Gets or sets a password to encrypt file with.
        /// </summary>
        public string Password
        {
            get => _password;

            set
            {
                // Whether the passwords match depends on both fields. Changing Password re-checks
                // RepeatedPassword and raises its change notification, so the mismatch message
                // appears or clears without editing the second box.
                if (SetProperty(ref _password, value))
                {
                    _dataErrorInfoHandler.CheckError(nameof(RepeatedPassword));

                    RaisePropertyChanged(() => RepeatedPassword);
                }
            }
        }

        /// <summary>
        /// Gets or sets a password to compare with.
        /// </summary>
        public string RepeatedPassword
        {
            get => _repeatedPassword;

            set => SetProperty(ref _repeatedPassword, value);
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets error message for particular field.
        /// </summary>
        /// <param name="columnName">A field to get error information about.</param>
        /// <returns>An error message or null.</returns>
        public string this[string columnName] => _dataErrorInfoHandler.CheckError(columnName);

        /// <summary>
        /// Gets error message for common issue.
        /// </summary>
        /// <returns>An error message or null.</returns>
        public string Error => null;

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Checks if <see cref="OkCommand"/> could be executed or not.
        /// </summary>
        /// <param name="obj">A command parameter.</param>
        /// <returns>True for executable command. Otherwise - false.</returns>
        private bool CanOkCommand(object obj) => _dataErrorInfoHandler.IsValid;

        /// <summary>
        /// Executes <see cref="OkCommand"/> command.
        /// </summary>
        /// <param name="obj">A command parameter.</param>
        private void OnOkCommand(object obj) => DialogResult = true;

        /// <summary>
        /// Checks if <see cref="ProceedWithoutPasswordCommand"/> could be executed or not.
        /// </summary>
        /// <param name="obj">A command parameter.</param>
        /// <returns>True for executable command. Otherwise - false.</returns>
        private bool CanProceedWithoutPasswordCommand(object obj) => true;

        /// <summary>
        /// Executes <see cref="ProceedWithoutPasswordCommand"/> command.
        /// </summary>
        /// <param name="obj">A command parameter.</param>
        private void OnProceedWithoutPasswordCommand(object obj)
        {
            // This command is always enabled and skips validation. The empty Password it leaves is
            // read by the export as "write the file unencrypted".
            Password = string.Empty;

            DialogResult = true;
        }

        /// <summary>
        /// This method checks password.
        /// </summary>
        /// <returns>An error message string. In case of successful check - null.</returns>
        private string PasswordErrorHandler()
        {
            // Null or empty is an error, so OK stays disabled until a password is typed.
            if (string.IsNullOrEmpty(Password))
            {
                return Resources.STR_ConfigurationExportPasswordViewModel_EmptyPassword_Error;
            }

            return null;
        }

        /// <summary>
        /// This method compares passwords.
        /// </summary>
        /// <returns>An error message string. In case of successful check - null.</returns>
        private string RepeatedPasswordErrorHandler()
        {
            // A mismatch is reported only when Password is non-empty, because an empty Password is
            // already flagged on its own. "abc" against "abd" is an error; "" against "x" is not.
            if (!string.IsNullOrEmpty(Password)
                && !string.Equals(Password, RepeatedPassword))
            {
                return Resources.STR_ConfigurationExportPasswordViewModel_WrongRepeatedPassword_Error;
            }

            return null;
        }

        #endregion
    }
}
