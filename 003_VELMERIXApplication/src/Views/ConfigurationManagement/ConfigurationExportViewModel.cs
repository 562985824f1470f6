using Microsoft.TeamFoundation.MVVM;
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;

using Quanelin.Serialization;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Defines a view model for configuration export dialog.
    /// </summary>
    public class ConfigurationExportViewModel : ConfigurationTransferViewModel
    {
        /// <summary>
        /// Creates a new <see cref="ConfigurationExportViewModel"/> instance.
        /// </summary>
        public ConfigurationExportViewModel()
        {
            Title = Resources.STR_ConfigurationExportViewModel_Title;

            PathDescription = Resources.STR_ConfigurationExportViewModel_PathDescription;

            TransferCommandTitle = Resources.STR_ConfigurationExportViewModel_TransferCommandTitle;
        }

        /// <summary>
        /// Creates a new <see cref="FileDialog"/> instance.
        /// </summary>
        /// <returns>A new <see cref="FileDialog"/> instance.</returns>
        protected override FileDialog CreateBrowseDialog()
        {
            // OverwritePrompt makes the user confirm before an existing file is replaced.
            var dialog = new SaveFileDialog
            {
                Title = Title,
                FileName = ProductInformation.Replace(Resources.STR_ConfigurationExportViewModel_BrowseDialogFileName),
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Filter = DialogFileFilterHelper.CreateFilter(ProductInformation.MonitorConfigurationFileFilterTitle, ProductInformation.MonitorConfigurationSaveFileFilter),
                OverwritePrompt = true
            };

            return dialog;
        }

        /// <summary>
        /// Transfers data to specified location.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A location to transfer data to.</param>
        /// <param name="groups">Services groups for transferring.</param>
        /// <returns>If operation is successful then True. Otherwise - False.</returns>
        protected override bool OnTransfer(object sender, string path, PersistentDataGroup groups)
        {
            // Any failure, including dialog, serialization and file errors, is shown in a message
            // box and returns false instead of propagating.
            try
            {
                string exportPassword = string.Empty;

                // The password dialog appears only when IsUnencryptedPasswordsExportAllowed is not
                // set. Otherwise exportPassword stays empty and the file is written as plain text.
                if (!Domains.CurrentDomain.ResolveService<LayoutAppearanceService>()
                    .IsUnencryptedPasswordsExportAllowed)
                {
                    // Asking for a password.
                    var viewModel = new ConfigurationExportPasswordViewModel();

                    if (!new Dialog(sender, new ConfigurationExportPasswordView(), viewModel).ShowDialog())
                    {
                        // Cancelling aborts the export. No file is written and no message is
                        // shown.
                        return false;
                    }

                    exportPassword = viewModel.Password;
                }

                // Serialized once, before choosing the writer, so the plain and encrypted files
                // carry the same content.
                string content = Serializer.Serialize(Domains.CurrentDomain.Domain.ExportPersistentData(groups));

                // If there is a password to protect the file with.
                if (string.IsNullOrEmpty(exportPassword))
                {
                    // An empty password, including the one set by ProceedWithoutPasswordCommand,
                    // produces a plain text file.
                    File.WriteAllText(path, content);
                }
                else
                {
                    EncryptedConfigurationHelper.EncryptDataToFile(path, content, exportPassword);
                }

                VELMERIX.Controls.MessageBox.Show(sender, string.Format(Resources.STR_ConfigurationExportViewModel_SuccessMessage_Description, path), Resources.STR_ConfigurationExportViewModel_SuccessMessage_Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception e)
            {
                VELMERIX.Controls.MessageBox.Show(sender, string.Format(Resources.STR_ConfigurationExportViewModel_FailureMessage_Description, path, e.Message), Resources.STR_ConfigurationExportViewModel_FailureMessage_Title, MessageBoxButton.OK, MessageBoxImage.Information);

                return false;
            }

            return true;
        }
    }
}
