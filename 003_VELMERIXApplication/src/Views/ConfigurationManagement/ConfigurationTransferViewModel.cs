using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Properties;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// One part of the configuration that the user can choose to transfer.
    /// </summary>
    public class ConfigurationTransferGroupViewModel : ViewModel
    {
        private bool _isSelected = true;

        public ConfigurationTransferGroupViewModel(PersistentDataGroup group, string title, string description)
        {
            Group = group;
            Title = title;
            Description = description;
        }

        public PersistentDataGroup Group { get; }

        public string Description { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }

    /// <summary>
    /// Defines a base view model for the configuration import and export dialogs: a file path,
    /// chosen with the browse dialog, and the parts of the configuration to transfer.
    /// </summary>
    public abstract class ConfigurationTransferViewModel : DialogViewModel
    {
        #region Fields

        private string _path;

        private string _pathDescription;

        private string _transferCommandTitle;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="ConfigurationTransferViewModel"/> instance. Every part is
        /// selected at first.
        /// </summary>
        protected ConfigurationTransferViewModel()
        {
            PathTitle = Resources.STR_ConfigurationTransferViewModel_PathTitle;

            Groups = new List<ConfigurationTransferGroupViewModel>
            {
                new ConfigurationTransferGroupViewModel(PersistentDataGroup.Settings, Resources.STR_ConfigurationTransferViewModel_SettingsGroup_Title, Resources.STR_ConfigurationTransferViewModel_SettingsGroup_Description),
                new ConfigurationTransferGroupViewModel(PersistentDataGroup.Connections, Resources.STR_ConfigurationTransferViewModel_ConnectionsGroup_Title, Resources.STR_ConfigurationTransferViewModel_ConnectionsGroup_Description),
                new ConfigurationTransferGroupViewModel(PersistentDataGroup.ConnectionsWithPasswords, Resources.STR_ConfigurationTransferViewModel_ConnectionsWithPasswordsGroup_Title, Resources.STR_ConfigurationTransferViewModel_ConnectionsWithPasswordsGroup_Description),
                new ConfigurationTransferGroupViewModel(PersistentDataGroup.LocalResources, Resources.STR_ConfigurationTransferViewModel_LocalResourcesGroup_Title, Resources.STR_ConfigurationTransferViewModel_LocalResourcesGroup_Description)
            };

            BrowseCommand = new WindowRelayCommand((sender, parameter) => OnBrowse());

            // Transfer needs a path and at least one part; the dialog closes when it succeeds.
            TransferCommand = new WindowRelayCommand(
                (sender, parameter) => { if (OnTransfer(sender, Path, SelectedGroups)) DialogResult = true; },
                (sender, parameter) => !string.IsNullOrEmpty(Path) && SelectedGroups != PersistentDataGroup.None);
        }

        #endregion

        #region Properties

        public string PathTitle { get; }

        public string PathDescription { get => _pathDescription; protected set => SetProperty(ref _pathDescription, value); }

        public string TransferCommandTitle { get => _transferCommandTitle; protected set => SetProperty(ref _transferCommandTitle, value); }

        /// <summary>
        /// Gets or sets the file to transfer the configuration to or from.
        /// </summary>
        public string Path { get => _path; set => SetProperty(ref _path, value); }

        public List<ConfigurationTransferGroupViewModel> Groups { get; }

        public ICommand BrowseCommand { get; }

        public ICommand TransferCommand { get; }

        /// <summary>
        /// The selected parts as one set of flags.
        /// </summary>
        public PersistentDataGroup SelectedGroups =>
            Groups.Where(x => x.IsSelected).Aggregate(PersistentDataGroup.None, (groups, x) => groups | x.Group);

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new <see cref="FileDialog"/> instance.
        /// </summary>
        /// <returns>A new <see cref="FileDialog"/> instance.</returns>
        protected abstract FileDialog CreateBrowseDialog();

        /// <summary>
        /// Transfers data to or from specified location.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A location to transfer data to or from.</param>
        /// <param name="groups">Services groups for transferring.</param>
        /// <returns>If operation is successful then True. Otherwise - False.</returns>
        protected abstract bool OnTransfer(object sender, string path, PersistentDataGroup groups);

        private void OnBrowse()
        {
            using (FileDialog dialog = CreateBrowseDialog())
            {
                if (!string.IsNullOrEmpty(Path))
                {
                    dialog.FileName = Path;
                }

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Path = dialog.FileName;
                }
            }
        }

        #endregion
    }
}
