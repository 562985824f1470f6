/*
 * A pane view model that builds a tree of map resources across all servers and shows or hides
 * itself as map resources change. The constructor subscribes to ResourcesService.ResourcesUpdated
 * and sets BindingSource to a three-level configuration: servers, then each server's root maps
 * group children, then the children of any nested VisualGroup.
 */
using System;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Panes
{
    public class MapsPaneViewModel : ResourcesPaneViewModel
    {
        /// <summary>
        /// This purpose id is passed to the base constructor together with OverlayType.MapsPane.
        /// </summary>
        public static readonly Guid PanePurpose = new Guid("{3D4BF7AB-9918-400F-90B5-D950B6F5B354}");

        /// <summary>
        /// Initializes a new instance of the <see cref="MapsPaneViewModel"/> class.
        /// </summary>
        /// <param name="foregrounds">The foreground overlays view model.</param>
        public MapsPaneViewModel(Foregrounds.ForegroundsViewModel foregrounds)
            : base(foregrounds, OverlayType.MapsPane, PanePurpose)
        {
            Title = Properties.Resources.STR_MapsPaneViewModel_Title;
            Icon = "MapsIcon";

            // OnResourcesUpdated recomputes visibility each time server resources change.
            ResourcesService.ResourcesUpdated += OnResourcesUpdated;

            // The second level is added with a false flag and the third with true, the flag that
            // other panes pass as isNodeFolder. The third-level selector returns null for any item
            // that is not a VisualGroup.
            MultiSourceNodeDefinition<object, object> nodeConfiguration = MultiSourceBindingSource.CreateConfiguration(); nodeConfiguration
                .AddCollection((object x) => ResourcesService.Servers)
                    .AddCollection(x => x.RootMapsVisualGroup.Children, false)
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
        }

        private void OnResourcesUpdated(object sender, ServerResourceUpdatedEventArgs serverResourceUpdatedEventArgs)
        {
            // Visibility is recomputed only while the overlay is visible. Example: with two
            // servers having 0 and 3 maps, IsVisible becomes true; with none having maps, it
            // becomes false.
            if (OverlayVisible)
            {
                IsVisible = ResourcesService.Servers.Any(server => server.Maps.Count > 0);
            }
        }
    }
}
