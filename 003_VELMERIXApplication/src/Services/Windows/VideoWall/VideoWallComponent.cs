/*
 * Keeps one command subscription per visible video-wall frame and ties it to whichever connected
 * server owns that frame's video wall. RegisterFrames reconciles the stored set with the current
 * frames: it adds new frames, resubscribes frames whose server, wall or screen changed, and drops
 * the rest. Server connect and disconnect events from the resources service go to every stored
 * subscription, and each subscription ignores servers other than its own. Each subscription keeps
 * its frame's IsVideoWallConnected flag in step with the servers it holds, and it forwards
 * incoming layout commands to the frame's view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Windows.VideoWall
{
    public class VideoWallComponent
    {
        private readonly Resources.ResourcesService _resourcesService;
        /// <summary>
        /// Keyed by frame view model. Every stored subscription has a non-null VideoWallInfo,
        /// because RegisterFrames assigns it on first registration before any server is subscribed.
        /// </summary>
        private readonly Dictionary<FrameDataViewModel, Subscription> _subscriptions = new Dictionary<FrameDataViewModel, Subscription>();

        public VideoWallComponent(Resources.ResourcesService resourcesService)
        {
            _resourcesService = resourcesService;
            _resourcesService.ServerConnected += this.OnServerConnected;
            _resourcesService.ServerDisconnected += this.OnServerDisconnected;
        }

        /// <summary>
        /// Registers new frames or updates existing frames.
        /// </summary>
        /// <param name="frames">Frames to update.</param>
        public void RegisterFrames(IEnumerable<FrameDataViewModel> frames)
        {
            // This starts as every registered frame, and each frame that is still eligible is
            // struck off below. What remains are frames that were not passed in, are hidden, or
            // are no longer video walls.
            var frames2Remove = new List<FrameDataViewModel>(this._subscriptions.Keys);

            foreach (var frame in frames)
            {
                // Skipped frames are not struck from frames2Remove, so a frame that becomes hidden
                // loses its existing subscription.
                if (frame.IsHidden || !frame.IsVideoWall)
                {
                    continue;
                }

                var subscr = this._subscriptions.TryGetOrNull(frame) ?? new Subscription(frame);
                this._subscriptions[frame] = subscr;

                // Compare returns false for a new subscription, which has no info yet, and
                // whenever the server, wall or screen identifier changed. A change only to titles
                // or tile fields keeps the current subscription.
                if (!subscr.Compare(frame.VideoWallData))
                {
                    subscr.UnsubscribeAll();

                    // A shallow copy is stored, so later edits to the frame's own VideoWallData
                    // leave the stored info unchanged and Compare can detect them on the next
                    // call.
                    subscr.VideoWallInfo = frame.VideoWallData.Clone();

                    // Only servers that are already connected are tried here; OnServerConnected
                    // picks up servers that connect later.
                    foreach (var server in this._resourcesService.Servers.Where(x => x.IsConnected))
                    {
                        subscr.Subscribe(server);
                    }
                }

                frames2Remove.Remove(frame);
            }

            // Subscriptions for frames not seen in this pass are unsubscribed from their servers
            // before being dropped from the dictionary.
            foreach (var fd in frames2Remove)
            {
                this._subscriptions[fd].UnsubscribeAll();
                this._subscriptions.Remove(fd);
            }
        }

        /// <summary>
        /// Offers the new server to every subscription; Subscribe itself filters by server
        /// identifier and skips servers it already holds.
        /// </summary>
        private void OnServerConnected(object sender, ServerConnectedEventArgs e)
        {
            foreach (var subscr in this._subscriptions.Values)
            {
                subscr.Subscribe(e.Server);
            }
        }

        /// <summary>
        /// Unsubscribe does the same filtering, and a subscription whose last server goes away
        /// clears its frame's IsVideoWallConnected.
        /// </summary>
        private void OnServerDisconnected(object sender, ServerDisconnectedEventArgs e)
        {
            foreach (var subscr in this._subscriptions.Values)
            {
                subscr.Unsubscribe(e.Server);
            }
        }

        /// <summary>
        /// Receives video wall commands for one frame from the servers it is registered with, and
        /// tracks those servers so it never registers twice with the same one.
        /// </summary>
        private class Subscription : IVideoWallCommandHandler
        {
            private readonly FrameDataViewModel _frameData;
            private readonly HashSet<Server> _subscribedServers = new HashSet<Server>();

            public VideoWallInfo VideoWallInfo
            {
                get;
                set;
            }

            public Subscription(FrameDataViewModel frameData)
            {
                this._frameData = frameData;
            }

            /// <summary>
            /// Compares this instance with <paramref name="info"/>.
            /// </summary>
            /// <param name="info">The info to check.</param>
            /// <returns>true if actual and other are equal, otherwise - false.</returns>
            public bool Compare(VideoWallInfo info)
            {
                return this.VideoWallInfo != null &&
                    info.ServerIdentifier == this.VideoWallInfo.ServerIdentifier &&
                    info.VideoWallIdentifier == this.VideoWallInfo.VideoWallIdentifier &&
                    info.ScreenIdentifier == this.VideoWallInfo.ScreenIdentifier;
            }

            public void Subscribe(Server server)
            {
                // For example, a subscription whose info names server A ignores a connect event
                // for server B, so only the owning server is asked for commands.
                if (server.PersistentIdentifier != this.VideoWallInfo.ServerIdentifier)
                {
                    return;
                }

                if (this._subscribedServers.Contains(server))
                {
                    return;
                }

                server.SubscribeVideoWallCommands(this, this.VideoWallInfo.VideoWallIdentifier, this.VideoWallInfo.ScreenIdentifier);
                this._subscribedServers.Add(server);

                this._frameData.IsVideoWallConnected = true;
            }

            public void Unsubscribe(Server server)
            {
                if (server.PersistentIdentifier != this.VideoWallInfo.ServerIdentifier)
                {
                    return;
                }

                if (!this._subscribedServers.Remove(server))
                {
                    return;
                }

                server.UnsubscribeVideoWallCommands(this);

                // With servers A and B subscribed, removing A leaves the flag true, and removing B
                // then sets it false.
                this._frameData.IsVideoWallConnected = this._subscribedServers.Count > 0;
            }

            public void UnsubscribeAll()
            {
                // Iterates over a copy because Unsubscribe removes entries from the set, and
                // changing a HashSet while enumerating it throws.
                foreach (var server in this._subscribedServers.ToList())
                {
                    this.Unsubscribe(server);
                }
            }

            /// <summary>
            /// Updates the layout on video wall command receiving.
            /// </summary>
            /// <param name="layout">The layout.</param>
            /// <param name="sequenceRunning">Sequence is running.</param>
            /// <param name="initiator">The initiated service.</param>
            public void OnLayoutUpdated(Layout layout, bool sequenceRunning, string initiator)
            {
                try
                {
                    // A null layout, a frame without a view model, or a view model that is not in
                    // live mode turns the command into a no-op.
                    if (layout == null)
                    {
                        return;
                    }

                    var viewModel = this._frameData.FrameWindow.ViewModel;

                    if (viewModel == null)
                    {
                        return;
                    }

                    if (!viewModel.IsLiveModeActive())
                    {
                        return;
                    }

                    viewModel.ActivateLayout(layout);
                }
                catch (Exception e)
                {
                    // Any failure while applying the command is reported to the domain as an error
                    // notification rather than thrown back to the caller of this handler.
                    Domains.CurrentDomain.Domain.Notify(SeverityLevel.Error, string.Format(Properties.Resources.STR_WindowService_SetLayoutCommand_Error, e.Message));
                }
            }

            /// <summary>
            /// Updates the layout view port on command receiving.
            /// </summary>
            /// <param name="index">Position or cell index to update information.</param>
            /// <param name="viewPort">Information about position to activate resource.</param>
            /// <param name="initiator">The initiated service.</param>
            public void OnLayoutViewPortUpdated(int index, ViewPortData viewPort, string initiator)
            {
                try
                {
                    var viewModel = this._frameData.FrameWindow.ViewModel;

                    if (viewModel == null)
                    {
                        return;
                    }

                    if (!viewModel.IsLiveModeActive())
                    {
                        return;
                    }

                    // The viewport is applied to the given cell index only after the view model
                    // exists and is in live mode.
                    viewModel.SetViewPort(index, viewPort);
                }
                catch (Exception e)
                {
                    Domains.CurrentDomain.Domain.Notify(SeverityLevel.Error, string.Format(Properties.Resources.STR_WindowService_SetLayoutCommand_Error, e.Message));
                }
            }
        }
    }
}
