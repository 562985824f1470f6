/*
 * Builds the main menu's commands and check states. Outside design mode, the constructor resolves
 * the window service, wraps each handler in a relay command for binding, subscribes to
 * exclusivity-mode changes and creates one visibility item per top-level button. Handlers open
 * dialogs owned by the command sender, start external processes, raise test notifications, force
 * garbage collection or write text dumps of the resources service to trace output. Exclusivity
 * mode, always-on-top and whether always-on-top may be toggled are kept in step by one helper,
 * which both the menu toggle and the service's change event use. Starting the hardware render
 * wizard or the admin tool first asks the user to leave both window modes, and stops if either is
 * not left.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quanelin.Serialization.ExternalServices;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.ActiveGuardPlugin;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Accelerators;
using VELMERIX.Application.Views.ConfigurationManagement;
using VELMERIX.Application.Views.Development;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Settings;
using VELMERIX.Application.Views.Themer;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Theme.Images;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Properties;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Shared.Helpers;
using VELMERIX.Shared.Visibility;
using Ralsavel.Diagnostics;
using MessageBox = VELMERIX.Controls.MessageBox;
using ExternalServiceCriteriaObjectIdentifiers = Quanelin.Serialization.ExternalServices.ExternalServiceCriteriaObjectIdentifiers;
using Trace = Ralsavel.Diagnostics.Trace;

namespace VELMERIX.Application.Views.Menu
{
    public class FileMenuViewModel : BaseFileMenuViewModel
    {
        /// <summary>
        /// Resource strings for the Yes/No warning shown before the application lock dialog opens.
        /// </summary>
        private static readonly string AppLockBeforeMessage = Resources.STR_FileMenuViewModel_AppLockBeforeMessage;
        private static readonly string AppLockBeforeDescription = Resources.STR_FileMenuViewModel_AppLockBeforeDescription;
        /// <summary>
        /// Win32 error codes compared with Win32Exception.NativeErrorCode when the admin tool fails
        /// to start: 5 is access denied and 1223 is an operation cancelled by the user.
        /// </summary>
        private static readonly int ERROR_ACCESS_DENIED = 5;
        private static readonly int ERROR_CANCELLED = 1223;
        /// <summary>
        /// Admin tool exit code that triggers the settings-changed notice after the tool has
        /// exited.
        /// </summary>
        private const int RestartCode = 10;

        /// <summary>
        /// Resolved once in the constructor and shared by every window-mode handler; it stays null
        /// in design mode.
        /// </summary>
        private readonly WindowService _windowService;

        /// <summary>
        /// Bound check state of the exclusivity toggle, written only through
        /// SetExclusiveModeIsChecked or a refused toggle request.
        /// </summary>
        private bool _inExclusivityMode;

        private bool _isAlwaysOnTop;

        /// <summary>
        /// Kept so that a second color picker request does nothing while the earlier dialog is
        /// still loaded.
        /// </summary>
        private Dialog _colorPickerDialog;

        /// <summary>
        /// Starts true so always-on-top can be toggled; SetExclusiveModeIsChecked sets it to the
        /// inverse of exclusivity mode.
        /// </summary>
        private bool _isAllowedAlwaysOnTop = true;

        public FileMenuViewModel(PrimaryFrameViewModel frame)
            : base(frame)
        {
            // In the designer nothing is resolved or created, so every command and visibility
            // property stays null.
            if (DesignerHelper.IsDesignMode)
            {
                return;
            }

            _windowService = CurrentDomain.ResolveService<WindowService>();

            // Handlers wrapped in WindowRelayCommand take (sender, parameter) and use the sender
            // as dialog owner or to look up its window; RelayCommand handlers take only the
            // parameter or nothing.
            ExitCommand = new WindowRelayCommand(OnExitCommand);
            AlwaysOnTopCommand = new RelayCommand(OnAlwaysOnTopCommand);
            ExclusivityModeCommand = new WindowRelayCommand(OnExclusivityModeCommand);
            AppLockCommand = new WindowRelayCommand(OnAppLockCommand);
            
            SettingsCommand = new WindowRelayCommand(OnSettingsCommand);
            ShowUserGuideCommand = new WindowRelayCommand(OnShowUserGuide);
            AboutCommand = new WindowRelayCommand(OnAboutCommand);
            KeyBindingsCommand = new WindowRelayCommand(OnKeyBindingsCommand);
            ShowActiveGuardConnectionsCommand = new WindowRelayCommand(OnShowActiveGuardConnections);
            ForceGarbageCollectionCommand = new WindowRelayCommand(OnForceGarbageCollection);
            DumpExternalServicesCommand = new RelayCommand(OnDumpExternalServices);

            ColorPickerCommand = new WindowRelayCommand(OnColorPickerCommand);

            ImportSettingsCommand = new WindowRelayCommand(OnImportSettings);
            ExportSettingsCommand = new WindowRelayCommand(OnExportSettings);

            OpenHardwareRenderWizardCommand = new WindowRelayCommand(OnOpenHardwareRenderWizard);

            OpenAdminToolCommand = new WindowRelayCommand(OnOpenAdminToolCommand);

            ThrowCriticalErrorCommand = new RelayCommand(OnThrowCriticalError);
            AlertCommand = new RelayCommand(OnAlert);
            MessageBoxCommand = new WindowRelayCommand(OnMessageBox);
            MessageBoxPromptCommand = new WindowRelayCommand(OnMessageBoxPrompt);
            TimelineTestCommand = new WindowRelayCommand(OnTimelineTest);
            DevelopmentTraceRootVisualGroupsCommand = new RelayCommand(OnDevelopmentTraceRootVisualGroups);
            ShowDevelopmentViewCommand = new WindowRelayCommand(OnShowDevelopmentView);
            ShowImagesViewCommand = new WindowRelayCommand(OnShowImagesView);

            // Keeps the menu's check states in step when exclusivity mode changes through the
            // window service rather than through this menu.
            _windowService.ExclusivityModeChanged += ExclusivityModeChanged;

            // One visibility item per top-level menu button, each keyed by its overlay type.
            FileMenuFileButtonVisibility = new FileMenuButtonVisibilityItem(OverlayType.MonitorFileButtonMenu);
            FileMenuEditButtonVisibility = new FileMenuButtonVisibilityItem(OverlayType.MonitorEditButtonMenu);
            FileMenuViewButtonVisibility = new FileMenuButtonVisibilityItem(OverlayType.MonitorViewButtonMenu);
            FileMenuToolsButtonVisibility = new FileMenuButtonVisibilityItem(OverlayType.MonitorToolsButtonMenu);
            FileMenuHelpButtonVisibility = new FileMenuButtonVisibilityItem(OverlayType.MonitorHelpButtonMenu);
            FileMenuActiveGuardPluginConnectionsButtonVisibility = new FileMenuButtonVisibilityItem(OverlayType.MonitorConnectionsButtonMenu);
        }

        public IWindowCommand ExitCommand { get; }

        public ICommand AlwaysOnTopCommand { get; }

        public IWindowCommand ExclusivityModeCommand { get; }

        public IWindowCommand AppLockCommand { get; }

        public IWindowCommand SettingsCommand { get; }
       
        public IWindowCommand ShowUserGuideCommand { get; }

        public IWindowCommand AboutCommand { get; }

        public IWindowCommand KeyBindingsCommand { get; }

        public IWindowCommand ShowActiveGuardConnectionsCommand { get; }

        public IWindowCommand ForceGarbageCollectionCommand { get; }

        public ICommand ThrowCriticalErrorCommand { get; }

        public ICommand AlertCommand { get; }

        public IWindowCommand MessageBoxCommand { get; }

        public IWindowCommand MessageBoxPromptCommand { get; }

        public IWindowCommand TimelineTestCommand { get; }

        public ICommand DevelopmentTraceRootVisualGroupsCommand { get; }

        public IWindowCommand ShowDevelopmentViewCommand { get; }

        public IWindowCommand ShowImagesViewCommand { get; }

        public ICommand DumpExternalServicesCommand { get; }

        public IWindowCommand ColorPickerCommand { get; }

        public IWindowCommand ImportSettingsCommand { get; }

        public IWindowCommand ExportSettingsCommand { get; }

        public IWindowCommand OpenHardwareRenderWizardCommand { get; }

        public IWindowCommand OpenAdminToolCommand { get; }

        /// <summary>
        /// Setting this only updates the bound state; the window service's AlwaysOnTop is changed
        /// by OnAlwaysOnTopCommand and DisableExclusiveAndAlwaysOnTopMode.
        /// </summary>
        public bool IsAlwaysOnTop
        {
            get { return _isAlwaysOnTop; }
            set { SetProperty(ref _isAlwaysOnTop, value); }
        }

        public bool IsAllowedAlwaysOnTop
        {
            get { return _isAllowedAlwaysOnTop; }
            set { SetProperty(ref _isAllowedAlwaysOnTop, value); }
        }

        public bool InExclusivityMode
        {
            get { return _inExclusivityMode; }
            set { SetProperty(ref _inExclusivityMode, value); }
        }

        /// <summary>
        /// Read from the domain on each access, not cached.
        /// </summary>
        public bool IsDevelopment => CurrentDomain.IsDevelopmentMode;

        public FileMenuButtonVisibilityItem FileMenuFileButtonVisibility { get; }

        public FileMenuButtonVisibilityItem FileMenuEditButtonVisibility { get; }

        public FileMenuButtonVisibilityItem FileMenuViewButtonVisibility { get; }

        public FileMenuButtonVisibilityItem FileMenuToolsButtonVisibility { get; }

        public FileMenuButtonVisibilityItem FileMenuHelpButtonVisibility { get; }

        public FileMenuButtonVisibilityItem FileMenuActiveGuardPluginConnectionsButtonVisibility { get; }

        /// <summary>
        /// Constant true, so the Edit and View buttons are shown whatever the state.
        /// </summary>
        public bool IsMenuEditButtonVisible => true;

        public bool IsMenuViewButtonVisible => true;

        private void OnExitCommand(object sender, object parameter)
        {
            // The sender must be a DependencyObject inside the window, and a window that is not a
            // Frame makes the cast throw InvalidCastException.
            var window = Window.GetWindow((DependencyObject)sender);

            _windowService.CloseFrame((Frame)window);
        }

        private void OnAlwaysOnTopCommand(object param)
        {
            // The parameter must be a boxed bool. It goes straight to the service, and
            // IsAlwaysOnTop is not changed here.
            _windowService.AlwaysOnTop = (bool) param;
        }

        private void OnExclusivityModeCommand(object sender, object parameter)
        {
            var state = (bool)parameter;
            var window = Window.GetWindow((DependencyObject)sender);
            // When the service grants the change, all three flags follow the requested state. When
            // it refuses, only InExclusivityMode is set to !state, so a refused request to enter
            // (true) leaves the toggle unchecked.
            if (_windowService.AskToggleExclusivityModePermission(state, window))
            {
                SetExclusiveModeIsChecked(state);
            }
            else
            {
                InExclusivityMode = !state;
            }
        }

        private void ExclusivityModeChanged(object sender, ExclusivityModeArgs e)
        {
            // Goes through the same helper, so the flags match however the mode was changed.
            SetExclusiveModeIsChecked(e.Value);
        }

        /// <summary>
        /// Example: entering the mode (true) checks always-on-top and exclusivity and disables the
        /// always-on-top toggle. Leaving it (false) unchecks both and enables the toggle again.
        /// </summary>
        private void SetExclusiveModeIsChecked(bool isChecked)
        {
            IsAlwaysOnTop = isChecked;
            InExclusivityMode = isChecked;
            IsAllowedAlwaysOnTop = !isChecked;
        }

        private void OnAppLockCommand(object sender, object parameter)
        {
            ShowAppLockDialog(sender);
        }

        private void ShowAppLockDialog(object sender)
        {
            var window = Window.GetWindow((DependencyObject)sender);
            // Answering No unchecks the sender, which therefore must be a MenuItem. Yes opens the
            // lock dialog only if the exclusivity-mode password check passes.
            if (MessageBox.Show(window, AppLockBeforeMessage, Resources.DIALOG_TITLE_Warning, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, AppLockBeforeDescription) == MessageBoxResult.No)
            {
                ((MenuItem)sender).IsChecked = false;
            }
            else if (_windowService.CheckExclusivityModePassword())
            {
                // The owner is the window as a Frame when it is one, and otherwise the plain
                // window.
                var dialog = new Dialog(window as Frame ?? window, new ApplicationLockView(), new ApplicationLockViewModel());
                dialog.ShowDialog();
            }
        }

        private void OnSettingsCommand(object sender, object parameter)
        {
            var settingsDialog = new Dialog(sender, new SettingsView(), new SettingsViewModel());
            settingsDialog.ShowDialog();
        }

        private void OnShowUserGuide(object sender, object parameter)
        {
            Process.Start(ProductInformation.UserGuidePath);
        }

        private void OnAboutCommand(object sender, object parameter)
        {
            var aboutDialog = new Dialog(sender, new AboutView(), new AboutViewModel());
            aboutDialog.ShowDialog();
        }

        private void OnKeyBindingsCommand(object sender, object parameter)
        {
            // A new view model is created on each open, so the dialog always starts from a fresh
            // list.
            var keyBindingsListViewModel = new KeyBindingListViewModel();
            var dialog = new Dialog(sender, new KeyBindingListView(), keyBindingsListViewModel);
            dialog.ShowDialog();
        }

        private void OnShowActiveGuardConnections(object sender, object parameter)
        {
            // Resolved on each call; the service shows the connections dialog with the sender as
            // owner.
            var service = CurrentDomain.ResolveService<ActiveGuardPluginService>();
            service.ShowConnectionsDialog(sender);
        }

        private void OnForceGarbageCollection(object sender, object parameter)
        {
            // Collect, wait for finalizers, then collect again, so the second pass reclaims
            // objects freed only after their finalizers ran.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void OnColorPickerCommand(object sender, object parameter)
        {
            // Opens a new picker only when none exists or the previous one is no longer loaded;
            // otherwise the request is ignored.
            if ((_colorPickerDialog == null) ||
                (_colorPickerDialog.IsLoaded == false))
            {
                _colorPickerDialog = new Dialog(sender, new ThemerView(), new ThemerViewModel());
                _colorPickerDialog.ShowDialog();
            }
        }

		/// <summary>
		/// Returns a marker suffix for data nodes whose IsNodeVisual is false; visual nodes and
		/// objects that are not data nodes get an empty string.
		/// </summary>
		private static string GetIsNodeVisualFalse(object obj)
		{
		    return (obj is IDataNodeItem item && !item.IsNodeVisual) ? " (IsNodeVisual == false)" : string.Empty;
		}

		/// <summary>
		/// Writes one line per node, depth-first, with one more tab per level. Example: with prefix
		/// "\t", a group titled A holding resource R gives "\tGroup: A" and then "\t\tRes: R".
		/// </summary>
		private static void TraceVisualGroup(StringBuilder sb, VisualGroup vg, string prefix = "")
		{
			sb.AppendFormat("{0}Group: {1}{2}", prefix, vg.Title, GetIsNodeVisualFalse(vg));
			sb.AppendLine();

			// The extra tab goes onto the local copy, so all siblings share one indent level and
			// the caller's prefix is unchanged.
			prefix += "\t";
			foreach (var child in vg.Children)
			{
			    // Case order decides the label when a child matches several types. Nested groups
			    // recurse, and unknown children print their runtime type name.
			    switch (child)
			    {
			        case Application.Services.Resources.VisualGroup group:
			            TraceVisualGroup(sb, group, prefix);
			            break;
			        case IResource resource:
			            sb.AppendFormat("{0}Res: {1}{2}", prefix, resource.Title, GetIsNodeVisualFalse(resource));
			            sb.AppendLine();
			            break;
			        case ArchiveTrack track:
			            sb.AppendFormat("{0}Track: {1}{2}", prefix, track.Title, GetIsNodeVisualFalse(track));
			            sb.AppendLine();
			            break;
			        default:
			            sb.AppendFormat("{0}Unk: {1}{2}", prefix, child.GetType(), GetIsNodeVisualFalse(child));
			            sb.AppendLine();
			            break;
			    }
			}
		}

		/// <summary>
		/// Walks servers, each server's external service groups, each group's services and each
		/// service's criteria, building an indented text dump that is traced in one write at the
		/// end.
		/// </summary>
		private void OnDumpExternalServices()
		{
			var rs = CurrentDomain.ResolveService<ResourcesService>();

			var sb = new StringBuilder();

			foreach (var server in rs.Servers)
			{
				sb.AppendLine(string.Format("server: Identifier {0}, Title \"{1}\"", server.Identifier, server.Title));

				foreach (var group in server.ExternalServiceGroups.Values)
				{
					sb.AppendLine(string.Format("\tgroup: Identifier {0}, Title \"{1}\", GroupType {2}", group.Identifier, group.Title, group.GroupType));
					// Channels share one line with a comma and space after each, e.g. "A" (1), "B"
					// (2), and the line keeps its trailing separator.
					sb.Append("\t\tchannels: ");
					foreach (var item in group.Channels)
					{
						sb.AppendFormat("\"{0}\" ({1}), ", item.Title, item.Identifier);
					}
					sb.AppendLine();

					foreach (var service in group.Services)
					{
						sb.AppendLine(string.Format("\t\tservice: Identifier {0}, Title \"{1}\"", service.Identifier, service.Title));
						sb.Append("\t\t\tchannels: ");
						// Service channels come from a dictionary's values, unlike group channels,
						// which are enumerated directly.
						foreach (var item in service.Channels.Values)
						{
							sb.AppendFormat("\"{0}\" ({1}), ", item.Title, item.Identifier);
						}
						sb.AppendLine();

						sb.AppendLine("\t\t\tcriterias:");

						foreach (var criteria in service.Criterias.Values)
						{
							sb.AppendLine(string.Format("\t\t\t\tName \"{0}\", Type {1}, Class {2}", criteria.Name, criteria.Type, criteria.Class));
                            // Only value-list criteria list their members, and a member prints an
                            // options line only when it has at least one option.
                            if (criteria.Class == ExternalServiceCriteriaObjectIdentifiers.ValueList)
                            {
                                sb.AppendLine(string.Format("\t\t\t\t\tMembers:"));
                                foreach(var member in criteria.Members)
                                {
                                    sb.AppendLine(string.Format("\t\t\t\t\tName \"{0}\", Type {1}, Class {2}", member.Name, member.Type, member.Class));
                                    if (member.Options.Count > 0)
                                    {
                                        sb.Append("\t\t\t\t\t\toptions: ");
                                        foreach(var option in member.Options)
                                        {
                                            sb.AppendFormat("{0}, ", option);
                                        }
                                        sb.AppendLine();
                                    }
                                }
                            }
						}
					}
				}
			}

			// With no servers the traced text is empty.
			Trace.Write(sb.ToString());
		}

		private void OnImportSettings(object sender, object args)
		{
			// Import and export share one transfer view; only the view model decides the
			// direction.
			var dialog = new Dialog(sender, new ConfigurationTransferView(), new ConfigurationImportViewModel());
			dialog.ShowDialog();
		}

		private void OnExportSettings(object sender, object args)
		{
			var dialog = new Dialog(sender, new ConfigurationTransferView(), new ConfigurationExportViewModel());
			dialog.ShowDialog();
		}

		/// <summary>
		/// Returns true when the caller may go on: either both modes were already off, or the user
		/// agreed to leave each active one and leaving succeeded. Exclusivity is handled first, so
		/// if it is left and the always-on-top prompt is then declined, exclusivity stays off even
		/// though false is returned.
		/// </summary>
		private bool DisableExclusiveAndAlwaysOnTopMode(object parent)
		{
			if (_windowService.IsInExclusivityMode)
			{
				if (MessageBox.Show(parent, Resources.STR_ExclusivityModeExitRequiredMessage_Text, Resources.DIALOG_TITLE_ExclusivityMode, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, Resources.STR_ExclusivityModeExitRequiredMessage_Description) != MessageBoxResult.Yes)
				{
					return false;
				}
				else
				{
					// The service is asked to leave the mode, with false as the third argument.
					// Only after it grants this are the flags cleared and the always-on-top toggle
					// enabled again.
					if (!_windowService.AskToggleExclusivityModePermission(false, Window.GetWindow((DependencyObject)parent), false))
					{
						return false;
					}
					else
					{
						SetExclusiveModeIsChecked(false);
					}
				}
			}

			if (_windowService.AlwaysOnTop)
			{
				if (MessageBox.Show(parent, Resources.STR_AlwaysOnTopExitRequiredMessage_Text, Resources.DIALOG_TITLE_AlwaysOnTop, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
				{
					return false;
				}
				else
				{
					// Clears both the service setting and the bound check state, so the menu
					// matches the window.
					_windowService.AlwaysOnTop = false;
					IsAlwaysOnTop = false;
				}
			}
			return true;
		}

        private void OnOpenHardwareRenderWizard(object sender, object param)
        {
            if (!DisableExclusiveAndAlwaysOnTopMode(sender))
            {
                return;
            }

            // Started without waiting, so the menu handler returns at once.
            var wizardProcess = new Process {StartInfo = {FileName = ProductInformation.HardwareRenderWizardAppPath}};
            wizardProcess.Start();
        }

        private void OnOpenAdminToolCommand(object sender, object param)
		{
			if (!DisableExclusiveAndAlwaysOnTopMode(sender))
			{
				return;
			}

			var adminToolProcess = new Process();
			adminToolProcess.StartInfo.FileName = ProductInformation.AdminToolApplicationPath;
			adminToolProcess.EnableRaisingEvents = true;

			try
			{
				adminToolProcess.Start();
				// WaitForExit blocks this handler until the tool exits, and only then is its exit
				// code read.
				adminToolProcess.WaitForExit();

				// Only an exit code equal to RestartCode shows the settings-changed notice, owned
				// by the main frame; any other code is ignored.
				if (adminToolProcess.ExitCode == RestartCode)
				{
					MessageBox.Show(_windowService.MainFrame, Resources.FileMenuViewModel_AdminTool_SettingsChanged_Text, Resources.FileMenuViewModel_AdminTool_SettingsChanged_Title, MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
			catch (System.ComponentModel.Win32Exception errorException)
			{
				// Access denied (5) shows a notice and is still rethrown, because 5 is not 1223.
				// Cancellation (1223) is swallowed without a notice, and any other code is
				// rethrown without one.
				if (errorException.NativeErrorCode == ERROR_ACCESS_DENIED)
				{
					MessageBox.Show(_windowService.MainFrame, Resources.FileMenuViewModel_OnOpenAdminTool_AccessDenied_Description, Resources.FileMenuViewModel_OnOpenAdminTool_AccessDenied_Title, MessageBoxButton.OK, MessageBoxImage.Information);
				}

				if (errorException.NativeErrorCode != ERROR_CANCELLED)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Adds a critical system notification with fixed text through the notification service.
		/// </summary>
		private void OnThrowCriticalError()
		{
			var notificationService = CurrentDomain.ResolveService<NotificationService>();
            notificationService.AddItem(new NotificationItem(NotificationItemType.System
                , SeverityLevel.Critical
                , "This is fake error for development purposes"));
        }

		private void OnAlert(object param)
		{
			// The parameter must be a boxed SeverityLevel; its enum name is also used as the
			// notification text.
			var severityLevel = (SeverityLevel)param;
			CurrentDomain.Domain.Notify(severityLevel, severityLevel.ToString());
		}

		private void OnMessageBox(object sender, object param)
		{
			// The parameter must be a boxed MessageBoxImage, and its name serves as both text and
			// title.
			var imageType = (MessageBoxImage)param;
			MessageBox.Show(sender, imageType.ToString(), imageType.ToString(), MessageBoxButton.OK, imageType);
		}

		private void OnMessageBoxPrompt(object sender, object param)
		{
			// The same long text fills the message, title and description; the response returned
			// through out is not used afterwards.
			var sourceText = "Redmouth whalefish southern smelt Dolly Varden trout Pacific lamprey. Blacksmelt zebra danio, arrowtooth eel, Pacific hake Bitterling yellow-eye mullet, \"crocodile shark muskellunge electric eel mahseer trevally.\" Rasbora milkfish bluntnose knifefish: giant sea bass murray cod plaice harelip sucker capelin stoneroller minnow, yellow-eye mullet deep sea smelt mudsucker, eelpout Raccoon butterfly fish channel catfish. Threadfin bream European chub, \"trout bleak climbing perch ghost fish humuhumunukunukuapua'a bigscale fish, silver dollar horsefish false brotula Ragfish stargazer warty angler.\" Largemouth bass, upside-down catfish darter. Plunderfish fathead sculpin driftfish Blind goby spotted dogfish! Yellow-eye mullet African lungfish ling cod, Devario round herring longnose lancetfish. Roughy barreleye gizzard shad eelblenny titan triggerfish rockweed gunnel climbing gourami? Fathead sculpin snapper trevally handfish footballfish roundhead, sea catfish clingfish murray cod crevice kelpfish pollock, southern Dolly Varden, African glass catfish char.";
			string response;
			MessageBox.Show(sender, sourceText, sourceText, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, sourceText, out response);
		}

		private void OnTimelineTest(object sender, object param)
		{
			var testWindowDialog = new Dialog(sender, new TimelineTestView(), new TimelineTestViewModel());
			testWindowDialog.ShowDialog();
		}

		/// <summary>
		/// Only servers with Connect set are traced. Each adds a header line, then its channel
		/// tree, then its map tree, both starting one tab deep.
		/// </summary>
		private void OnDevelopmentTraceRootVisualGroups()
		{
			var rs = CurrentDomain.ResolveService<ResourcesService>();
			var sb = new StringBuilder();
			foreach (var server in rs.Servers)
			{
				if (server.Connect)
				{
					sb.AppendFormat("{0} channels:", server.Title);
					sb.AppendLine();
					TraceVisualGroup(sb, server.RootChannelsVisualGroup, "\t");

					sb.AppendFormat("{0} maps:", server.Title);
					sb.AppendLine();
					TraceVisualGroup(sb, server.RootMapsVisualGroup, "\t");
				}
			}
			Trace.Write(sb.ToString());
		}

		private void OnShowDevelopmentView(object sender, object param)
		{
			var developmentDialog = new Dialog(sender, new DevelopmentView(), new DevelopmentViewModel());
			// Opened with Show rather than ShowDialog, unlike the other dialogs here.
			developmentDialog.Show();
		}

		private void OnShowImagesView(object sender, object param)
		{
			var testWindowDialog = new Dialog(sender, new ImagesPreview(), new DialogViewModel());
			testWindowDialog.ShowDialog();
		}
	}
}
