/*
 * Builds the tree shown in the archive player's channels pane and handles its commands. The tree
 * levels are: servers that have archives; their root playback visual groups; nested groups and
 * channels; archive tracks; a placeholder under each channel that has no tracks; and one
 * orphan-tracks group per server. Choosing a node hands it to the active foreground. A right-click
 * context menu can send a channel to a frame's media view or to a video wall screen. Both menu
 * actions depend on OnGenerateChannelContextMenu having run first, because it stores the clicked
 * channel they use.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.ContextMenuButton;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;

namespace VELMERIX.Application.Portable
{
    public class NativeArchivePlayerChannelsPaneViewModel : PaneViewModel
    {
        private readonly ForegroundsViewModel _foregrounds;
        private Channel _contextMenuClickedCannel;

        public NativeArchivePlayerChannelsPaneViewModel(ForegroundsViewModel foregrounds)
            : base(OverlayType.exChannelsPane, ChannelsPaneViewModel.PanePurpose)
        {
            _foregrounds = foregrounds;
            Title = Resources.STR_ChannelsPaneViewModel_Title;
            Icon = "ChannelIcon";
            IsVisible = true;

            PopupChannelCommand = new RelayCommand(OnPopupChannel);
            PopupVisualGroupCommand = new RelayCommand(OnPopupVisualGroup);
            GenerateChannelContextMenuCommand = new RelayCommand(OnGenerateChannelContextMenu);

            var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
            var configuration = MultiSourceBindingSource.CreateConfiguration();

            // Keeps only servers whose connection flags include HasArchives, so servers without
            // archives never appear in the tree.
            var archiveServers = new FilteredBindingCollection<Server>(resourcesService.Servers, x => x.ConnectionFlags.HasFlag(Quanelin.DomainConnectionFlags.HasArchives));
            var serversNode = configuration.AddCollection(_ => archiveServers);

            // for each server, add root playback channels visual group
            var vgNode = serversNode.AddCollection(x => x.RootPlaybackChannelsVisualGroup.Children);

            // add all visual groups and extendable tracks (archive tracks with children)
            var vgChannelsNode = vgNode.AddCollection(x =>
                {
                    // A child of the root group can be a nested group or a channel: a group yields
                    // its children, a channel yields its archive tracks, and any other item yields
                    // null.
                    var visualGroup = x as VisualGroup;
                    if (visualGroup != null)
                        return visualGroup.Children;
                    var channel = x as Channel;
                    if (channel != null)
                        return channel.ArchiveTracks; // extendable tracks
                    return null;
                });

            // For channels found inside nested groups, this level supplies their archive tracks as
            // children.
            vgChannelsNode.AddCollection(x =>
            {
                var c = x as Channel;
                return c != null ? c.ArchiveTracks : null;
            });
            // A channel with an empty track list gets a NoTracksNode child instead, and that
            // placeholder is left out of search results.
            vgChannelsNode.AddCollection(x =>
            {
                var c = x as Channel;
                return c != null ? new NoTracksNode(c.ArchiveTracks) : null;
            }).IsShownInSearchMode = false;
            // Same placeholder for channels placed directly under the root group rather than
            // inside a nested group.
            vgNode.AddCollection(x =>
            {
                var c = x as Channel;
                return c != null ? new NoTracksNode(c.ArchiveTracks) : null;
            }).IsShownInSearchMode = false;

            // add orphan archive tracks
            var channels = serversNode.AddCollection(x => new[] { new OrphanArchiveTracksVisualGroup(x) });
            // Each server gets one OrphanArchiveTracksVisualGroup, and its children are that
            // server's orphan archive tracks.
            channels.AddCollection(x => x.Server.OrphanArchiveTracks);

            // Ranking runs after every node level is added and before the binding source is built
            // from the configuration.
            configuration.AutoRank();
            BindingSource = new MultiSourceBindingSource(configuration);
            ChannelContextMenuItems = new BindingCollection<ContextAction>();
        }
        public ForegroundsViewModel Foregrounds { get { return _foregrounds; } }

        public ICommand PopupChannelCommand { get; private set; }
        public ICommand PopupVisualGroupCommand { get; private set; }
        public ICommand GenerateChannelContextMenuCommand { get; private set; }

        public BindingCollection<ContextAction> ChannelContextMenuItems { get; private set; }

        /// <summary>
        /// The node's item (a track plays in the player) goes to the active tab.
        /// </summary>
        private void OnPopupChannel(object channel)
        {
            _foregrounds.Active.OnProcessItem(channel);
        }

        private void OnPopupVisualGroup(object group)
        {
        }

        private void OnGenerateChannelContextMenu(object channel)
        {
            // The parameter is cast to Channel and kept in a field, because the menu actions fire
            // later and need to know which channel was clicked.
            _contextMenuClickedCannel = (Channel)channel;
            // The menu is rebuilt on every request, so clearing it first stops items from earlier
            // clicks from piling up.
            ChannelContextMenuItems.Clear();
            // The "display on" item lists the child frames; picking one calls
            // OnChannelContextMenuDisplay with that frame in the action's Data.
            var displayOnContextAction = ContextMenuHelper.CreateDisplayOnMenuItem(WindowService.ChildrenFrameList, OnChannelContextMenuDisplay);
            ChannelContextMenuItems.Add(displayOnContextAction);

            var playOnVideoWallContextAction = ContextMenuHelper.CreateVideoWallMenuItem(VideoWallsCollection, OnChannelContextMenuVideoWall);
            // The video wall entry is nested as a sub-item of the "display on" item, and only when
            // the helper returns one.
            if (playOnVideoWallContextAction != null)
                displayOnContextAction.SubItems.Add(playOnVideoWallContextAction);
        }

        private void OnChannelContextMenuDisplay(object sender)
        {
            var data = ((ContextAction)sender).Data;
            // Actions that carry no data do nothing.
            if (data == null)
                return;
            // Data is expected to be a Frame; its view model receives the stored channel.
            var viewModel = ((Frame)data).ViewModel;
            PopupChannel(viewModel, _contextMenuClickedCannel);
        }

        private void OnChannelContextMenuVideoWall(object sender)
        {
            var screen = (VideoWallScreen)((ContextAction)sender).Data;
            // The screen's asynchronous popup is started without awaiting it.
            screen.PopupResourceAsync(_contextMenuClickedCannel);
        }

        private void PopupChannel(IMediaViewModel model, Channel channel)
        {
            // Nothing happens when the frame has no media view model or no channel has been
            // stored.
            if (model != null && channel != null)
                model.PopupResource(channel, new MediaPopupArgs());
        }

        /// <summary>
        /// A collection that holds itself as its only item while the watched track collection is
        /// empty, and nothing otherwise. The tree therefore shows exactly one placeholder node for
        /// a channel with no archive tracks. Its text comes from ToString, and its text and visual
        /// state are fixed, so the change events drop their subscribers.
        /// </summary>
        public class NoTracksNode : BindingCollection<NoTracksNode>, IDataNodeItem
        {
            private readonly ArchiveTrackCollection _archiveTrackCollection;
            private bool _visible;

            public NoTracksNode(ArchiveTrackCollection collection)
            {
                _archiveTrackCollection = collection;
                // A weak subscription, so the track collection's event does not keep this node
                // alive.
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(_archiveTrackCollection, "CollectionChanged", OnArchiveTrackCollectionChanged);
                // Syncs with the current count once, since no change event has fired yet.
                OnArchiveTrackCollectionChanged();
            }

            private void SetVisible(bool visible)
            {
                // This guard stops the node from adding itself twice or removing itself when
                // absent. For example, if the count goes from 0 to 1, visible becomes false and
                // the self-entry is removed; a second track makes no further change.
                if (_visible == visible)
                    return;

                if (visible)
                    Add(this);
                else
                    Remove(this);

                _visible = visible;
            }

            private void OnArchiveTrackCollectionChanged(object sender = null, NotifyCollectionChangedEventArgs e = null)
            {
                // Example: a channel whose track list is empty gives SetVisible(true), so the
                // placeholder appears.
                SetVisible(_archiveTrackCollection.Count == 0);
            }

            public event EventHandler NodeTextChanged
            {
                add { }
                remove { }
            }

            public event EventHandler IsNodeVisualChanged
            {
                add { }
                remove { }
            }

            public bool CanChangeNodeText { get { return false; } }

            public string GetNodeText()
            {
                return this.ToString();
            }

            public string GetNodeName()
            {
                return this.ToString();
            }

            public bool CanChangeIsNodeVisual { get { return false; } }
            public bool IsNodeVisual { get { return true; } }

            public bool IsNodeExpanded
            {
                get { return false; }
                set { }
            }
        }

        /// <summary>
        /// The per-server group of orphan archive tracks, shown only while the server has at least
        /// one orphan track.
        /// </summary>
        private class OrphanArchiveTracksVisualGroup : VisualGroup
        {
            public OrphanArchiveTracksVisualGroup(Server server)
                : base(server, Resources.STR_OprhanArchiveTracks, VisualGroupType.OrphanArchiveTracks)
            {
                // The group starts hidden, then UpdateNodeVisual sets the real state from the
                // current count.
                IsNodeVisual = false;
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(Server.OrphanArchiveTracks, "CollectionChanged", OnServerOrphanArchiveTracksChanged);
                UpdateNodeVisual();
            }

            private void UpdateNodeVisual()
            {
                // With 0 orphan tracks the group is hidden; with 1 or more it is shown. This is
                // rechecked on every change to the collection.
                IsNodeVisual = Server.OrphanArchiveTracks.Count > 0;
            }

            private void OnServerOrphanArchiveTracksChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                UpdateNodeVisual();
            }
        }
    }
}
