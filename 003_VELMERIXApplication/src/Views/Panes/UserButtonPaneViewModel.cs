/*
 * A pane view model that lists every server's user buttons as a tree and runs a button when
 * ExecActionCommand is invoked with it. It follows the same pattern as the maps pane: it
 * subscribes to ResourcesUpdated, builds a three-level MultiSourceBindingSource of servers, root
 * user button group children and nested group children, and shows itself only while some server
 * has user buttons.
 */
using System;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Panes
{
    public class UserButtonPaneViewModel : PaneViewModel
    {
        public static readonly Guid PanePurpose = new Guid("{085E567A-1C69-4658-BE3A-8856E528C652}");

        /// <summary>
        /// The view binds this command and passes the UserButton to run as its parameter.
        /// </summary>
        public ICommand ExecActionCommand { get; private set; }

        public UserButtonPaneViewModel() : base(OverlayType.UserButtonsPane, PanePurpose)
        {
            Title = Properties.Resources.STR_UserButtonPaneViewModel_Title;
            Icon = "ActionIcon";

            // OnResourcesUpdated recomputes visibility on each resource update.
            ResourcesService.ResourcesUpdated += OnResourcesUpdated;

            MultiSourceNodeDefinition<object, object> nodeConfiguration = MultiSourceBindingSource.CreateConfiguration();
            nodeConfiguration
                .AddCollection((object x) => ResourcesService.Servers)
                    .AddCollection(x => x.RootUserButtonsVisualGroup.Children, isNodeFolder: false)
                        .AddCollection(x =>
                        {
                            if (x is VisualGroup visualGroup)
                            {
                                return visualGroup.Children;
                            }

                            return null;
                        }, true);
            nodeConfiguration.AutoRank();

            BindingSource = new MultiSourceBindingSource(nodeConfiguration);

            // RelayCommand is constructed with only an execute action here.
            ExecActionCommand = new RelayCommand(OnExecActionCommand);
        }

        private void OnResourcesUpdated(object sender, ServerResourceUpdatedEventArgs serverResourceUpdatedEventArgs)
        {
            // Visibility changes only while the overlay is visible. Any server with at least one
            // user button makes the pane visible.
            if (OverlayVisible)
            {
                IsVisible = ResourcesService.Servers.Any(server => server.UserButtons.Count > 0);
            }
        }

        private void OnExecActionCommand(object parameter)
        {
            // A parameter that is not a UserButton throws InvalidCastException, and a null
            // parameter throws NullReferenceException on the next line.
            UserButton userButton = (UserButton)parameter;
            // The command returns once activation has started; the returned result is not observed
            // here.
            userButton.ActivateAsync();
        }
    }
}
