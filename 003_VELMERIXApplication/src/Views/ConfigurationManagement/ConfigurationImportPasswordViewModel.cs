using System.Windows.Input;

using VELMERIX.Application.Properties;
using VELMERIX.Controls;

using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Defines a view model for configuration password dialog.
    /// </summary>
    public class ConfigurationImportPasswordViewModel : DialogViewModel
    {
        #region Fields

        /// <summary>
        /// Holds the typed password. The reader decrypts the file with it only after OK.
        /// </summary>
        private string _password;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="ConfigurationImportPasswordViewModel"/> instance.
        /// </summary>
        public ConfigurationImportPasswordViewModel()
        {
            Title = Resources.STR_ConfigurationImportPasswordViewModel_Title;

            // OK stays disabled while Password is null or empty, so decryption is never attempted
            // with an empty password. Unlike export, there is no repeat field to match.
            OkCommand = new RelayCommand(OnOkCommand, CanOkCommand);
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
        /// Gets or sets a password to decrypt file with.
        /// </summary>
        public string Password { get => _password; set => SetProperty(ref _password, value); }

        #endregion

        #region Methods

        /// <summary>
        /// Checks if <see cref="OkCommand"/> could be executed or not.
        /// </summary>
        /// <param name="obj">A command parameter.</param>
        /// <returns>True for executable command. Otherwise - false.</returns>
        private bool CanOkCommand(object obj) => !string.IsNullOrEmpty(Password);

        /// <summary>
        /// Executes <see cref="OkCommand"/> command.
        /// </summary>
        /// <param name="obj">A command parameter.</param>
        private void OnOkCommand(object obj) => DialogResult = true;

        #endregion
    }
}
