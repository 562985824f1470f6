/*
 * A pane view model that shows playback channels for each server, with each server's orphaned
 * archive tracks gathered into an extra folder. Under each server there are two branches. One
 * holds the root playback channels group's children, expanding groups into their children and
 * channels into their archive tracks. The other holds a single OrphanArchiveTracksVisualGroup
 * whose children are the server's OrphanArchiveTracks. That group hides its own node while the
 * server has no orphan tracks, watching the collection through a weak event handler. Unlike the
 * maps and user button panes, this pane sets IsVisible to true once and does not subscribe to
 * ResourcesUpdated.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Shared.Visibility;
using System.Collections.Specialized;
using System.Windows;

namespace VELMERIX.Application.Views.Panes
{
    public class PlaybackChannelsPaneViewModel : ResourcesPaneViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlaybackChannelsPaneViewModel"/> class.
        /// </summary>
        /// <param name="foregrounds">The foreground overlays view model.</param>
        public PlaybackChannelsPaneViewModel(Foregrounds.ForegroundsViewModel foregrounds) : base(foregrounds,
            OverlayType.CameraPlaybackPane, ChannelsPaneViewModel.PanePurpose)
        {
            Title = Properties.Resources.STR_ChannelsPaneViewModel_Title;
            Icon = "ChannelIcon";
            IsVisible = true;


            MultiSourceNodeDefinition<object, object> nodeConfiguration =
                MultiSourceBindingSource.CreateConfiguration();
            // Keeps the server-level node so that a second branch can be attached to each server.
            MultiSourceNodeDefinition<object, Server> serversConfiguration = nodeConfiguration
                .AddCollection((object _) => ResourcesService.Servers);
            serversConfiguration
                .AddCollection(x => x.RootPlaybackChannelsVisualGroup.Children, isNodeFolder: false)
                .AddCollection(x =>
                {
                    // Nesting recurses through groups and ends at a channel's ArchiveTracks. Any
                    // other item gets a null child collection.
                    switch (x)
                    {
                        case VisualGroup visualGroup:
                            return visualGroup.Children;
                        case Channel channel:
                            return channel.ArchiveTracks;
                        default:
                            return null;
                    }
                }, true);

            //Show orphaned archive tracks at the bottom
            serversConfiguration
                .AddCollection(x => new OrphanArchiveTracksVisualGroup[] { new OrphanArchiveTracksVisualGroup(x) })
                .AddCollection(x => x.Server.OrphanArchiveTracks);

            nodeConfiguration.AutoRank();


            BindingSource = new MultiSourceBindingSource(nodeConfiguration);
        }

        /// <summary>
        /// The folder that holds one server's orphaned archive tracks. Its node is shown only while
        /// that collection is non-empty.
        /// </summary>
        private class OrphanArchiveTracksVisualGroup : VisualGroup
        {
            public OrphanArchiveTracksVisualGroup(Server server)
                : base(server, Properties.Resources.STR_OprhanArchiveTracks, VisualGroupType.OrphanArchiveTracks, false)
            {
                // WeakEventManager keeps the track collection from holding a strong reference to
                // this group, so the handler alone does not keep the group alive.
                WeakEventManager<ArchiveTrackCollection, NotifyCollectionChangedEventArgs>.AddHandler(Server.OrphanArchiveTracks,
                    "CollectionChanged", OnServerOrphanArchiveTracksChanged);
                // Allows IsNodeVisual to change. The call that follows sets it from the count at
                // creation, before any change event arrives.
                CanChangeIsNodeVisual = true;
                UpdateNodeVisual();
            }

            private void UpdateNodeVisual()
            {
                // Example: 0 orphan tracks hides the folder node; adding one shows it again
                // through the CollectionChanged handler.
                IsNodeVisual = Server.OrphanArchiveTracks.Count > 0;
            }

            private void OnServerOrphanArchiveTracksChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                UpdateNodeVisual();
            }
        }
    }
}
