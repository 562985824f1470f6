using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;

using Quanelin.Serialization;

using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Defines a view model for configuration import dialog.
    /// </summary>
    public class ConfigurationImportViewModel : ConfigurationTransferViewModel
    {
        /// <summary>
        /// Creates a new <see cref="ConfigurationImportViewModel"/> instance.
        /// </summary>
        public ConfigurationImportViewModel()
        {
            Title = Resources.STR_ConfigurationImportViewModel_Title;

            PathDescription = Resources.STR_ConfigurationImportViewModel_PathDescription;

            TransferCommandTitle = Resources.STR_ConfigurationImportViewModel_TransferCommandTitle;
        }

        /// <summary>
        /// Creates a new <see cref="FileDialog"/> instance.
        /// </summary>
        /// <returns>A new <see cref="FileDialog"/> instance.</returns>
        protected override FileDialog CreateBrowseDialog()
        {
            var dialog = new OpenFileDialog
            {
                Title = Title,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = DialogFileFilterHelper.CreateFilter(ProductInformation.MonitorConfigurationFileFilterTitle, ProductInformation.MonitorConfigurationOpenFileFilter),
                CheckFileExists = true
            };

            return dialog;
        }

        /// <summary>
        /// Reads the file and hands the chosen parts to the domain's services.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A location to transfer data from.</param>
        /// <param name="groups">Services groups for transferring.</param>
        /// <returns>If operation is successful then True. Otherwise - False.</returns>
        protected override bool OnTransfer(object sender, string path, PersistentDataGroup groups)
        {
            try
            {
                DataContractsStorage storage = ConfigurationDataContractsStorageReader.ReadFile(sender, path);

                // A cancelled password dialog aborts the import without a message.
                if (storage == null)
                {
                    return false;
                }

                Domains.CurrentDomain.Domain.ImportPersistentData(storage, PersistentDataSource.User, groups);

                VELMERIX.Controls.MessageBox.Show(sender, string.Format(Resources.STR_ConfigurationImportViewModel_SuccessMessage_Description, path), Resources.STR_ConfigurationImportViewModel_SuccessMessage_Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception e)
            {
                // A wrong password fails the decryption.
                string message = e is CryptographicException ? Resources.STR_ConfigurationImportViewModel_DecryptionErrorMessage : e.Message;

                VELMERIX.Controls.MessageBox.Show(sender, string.Format(Resources.STR_ConfigurationImportViewModel_FailureMessage_Description, path, message), Resources.STR_ConfigurationImportViewModel_FailureMessage_Title, MessageBoxButton.OK, MessageBoxImage.Information);

                return false;
            }

            return true;
        }
    }
}
