/*
 * Menu view model that exposes the servers from the resources service and opens the archive backup
 * wizard modally for a chosen server.
 */
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.ExternalTools.ArchiveBackup;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Controls.Behaviors;

namespace VELMERIX.Application.Views.Menu
{
    public class ArchiveBackupWizardMenuViewModel
    {
        public ArchiveBackupWizardMenuViewModel()
        {
            // In the designer the constructor stops here, so Servers and OpenWizardCommand stay
            // null.
            if (DesignerHelper.IsDesignMode)
                return;

            var service = CurrentDomain.ResolveService<ResourcesService>();
            Servers = service.Servers;
            OpenWizardCommand = new WindowRelayCommand(OnOpenWizard);
        }

        public bool IsAvailable => ArchiveBackupWizard.IsAvailable;
        public BindingCollection<Server> Servers { get; private set; }
        public IWindowCommand OpenWizardCommand { get; private set; }

        /// <summary>
        /// A sender that is a Window is used as the owner directly; otherwise its containing window
        /// is looked up. The parameter must be a Server.
        /// </summary>
        private void OnOpenWizard(object sender, object parameter) =>
                    ArchiveBackupWizard.ShowModal(sender as Window ?? Window.GetWindow((DependencyObject)sender), (Server)parameter);
    }
}
