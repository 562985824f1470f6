/*
 * Builds the tree shown in the layouts pane and the context menus for its items. The constructor
 * reads which overlay types are shown and chains binding definitions from that set. Under a local
 * group it can add layout sequences, default templates and local layouts. A merged folder collects
 * templates from servers whose ShuffleResources flag is set. Each server gets its own template and
 * layout levels. Each Generate* command clears the shared ContextMenuItems and records the clicked
 * layout or sequence in a field, and the menu actions read that field later, so a menu must be
 * generated before its actions run.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common;
using static VELMERIX.Common.DataNode;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.ContextMenuButton;
using VELMERIX.Shared.Visibility;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VELMERIX.Application.Properties;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Views.Panes
{
    /// <summary>
    /// The view model for the layouts pane view.
    /// </summary>
    public class LayoutsPaneViewModel : PaneViewModel
    {

        /// <summary>
        /// The unique GUID of this pane.
        /// </summary>
        public static readonly Guid PanePurpose = new Guid("{C66761FC-C385-4A9A-92D7-A4A23B8E9868}");

        /// <summary>
        /// Static readonly, so this format and the title below are read once, when the type is
        /// first initialized. OnDeleteLayoutSequences fills the format with the sequence title.
        /// </summary>
        private static readonly string DeleteLayoutSequenceConfirmationFormat = Resources.STR_LayoutsPaneViewModel_DeleteLayoutSequenceConfirmation_Format;
        private static readonly string DeleteLayoutSequenceTitle = Resources.STR_LayoutsPaneViewModel_DeleteLayoutSequenceTitle;

        /// <summary>
        /// Used by OnActivateLayout for a plain click, one made without Ctrl held.
        /// </summary>
        private readonly ForegroundsViewModel _foregrounds;
        /// <summary>
        /// Set by OnGenerateLayoutContextMenu and read by every layout menu action. It keeps the
        /// last right-clicked layout until the next layout menu is generated.
        /// </summary>
        private Layout _contextMenuClickedLayout;
        /// <summary>
        /// Stays null until the first sequence menu is generated, which is why the sequence actions
        /// check it for null before use.
        /// </summary>
        private LayoutSequence _contextMenuClickedSequence;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutsPaneViewModel"/> class.
        /// </summary>
        /// <param name="foregrounds">The foregrounds.</param>
        public LayoutsPaneViewModel(ForegroundsViewModel foregrounds)
            : base(OverlayType.LayoutsPane, PanePurpose)
        {
            _foregrounds = foregrounds;
            Title = Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_Title;
            Icon = "LayoutIcon";
            IsVisible = true;

            // The three Generate* commands refill ContextMenuItems. The two Activate* commands act
            // directly on the item passed in.
            GenerateSequenceFolderContextMenuCommand = new RelayCommand(OnGenerateSequenceFolderContextMenu);
            GenerateSequenceContextMenuCommand = new RelayCommand(OnGenerateSequenceContextMenu);
            GenerateLayoutContextMenuCommand = new RelayCommand(OnGenerateLayoutContextMenu);
            ActivateLayoutCommand = new RelayCommand(OnActivateLayout);
            ActivateLayoutSequenceCommand = new RelayCommand(OnActivateLayoutSequence);

            
            // Child selector for the deeper tree levels. It returns a VisualGroup's Children and
            // null for any other item, such as a Layout.
            Func<object, IEnumerable> layoutChildren = x => (x as VisualGroup)?.Children;

            // Each AddCollection returns a definition one level below the items it yields, so
            // chained calls build deeper levels and repeated calls on one definition add sibling
            // collections.
            var configuration = MultiSourceBindingSource.CreateConfiguration();

            // Read once here, so the shape of the tree is fixed for the life of this view model.
            var visibleNodes = GetVisibleNodes();

            // Layout items (editable) ..

            if (visibleNodes.ContainsAny(OverlayType.Layouts, OverlayType.LayoutTemplates, OverlayType.LayoutSequences))
            {
                // Build local portion...
                var localGroup = new VisualGroup(
                    Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_LocalFolder_Title,
                    VisualGroupType.Local);
                // The local root and the sequences folder below both start expanded.
                localGroup.IsNodeExpanded = true;

                // Add local group ..
                var localGroupDefinition = configuration.AddCollection(x => new[] { localGroup });

                // Build and add sequences group if required ..
                if (visibleNodes.Contains(OverlayType.LayoutSequences))
                {
                    // Its Children is the service's sequence collection itself, so applying
                    // layoutChildren one level down yields the sequences.
                    var sequencesGroup = new VisualGroup(
                        Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_LayoutSequencesFolder_Title,
                        VisualGroupType.LayoutSequences);
                    sequencesGroup.IsNodeExpanded = true;
                    sequencesGroup.Children = ResourcesService.LayoutSequences;

                    // Add sequences ..
                    localGroupDefinition
                        .AddCollection<VisualGroup>(x => new[] { sequencesGroup })
                        .AddCollection(layoutChildren);
                }

                // Build and add templates group if required ..
                if (visibleNodes.Contains(OverlayType.LayoutTemplates))
                {
                    // When this is null, no templates node is added at all.
                    var templatesGroup = ResourcesService.DefaultLayoutTemplatesVisualGroup;
                    if (templatesGroup != null)
                    {
                        // Splits the children so that folders get one more child level while loose
                        // layouts stay leaves. Both ToList calls take snapshots at construction,
                        // so items added later to templatesGroup.Children are not picked up by
                        // these two lists.
                        var templateFolders = templatesGroup.Children.OfType<VisualGroup>().ToList();
                        var templateItems = templatesGroup.Children.OfType<Layout>().ToList();

                        // Add templates (special case for default) ..
                        var templatesDefinition = localGroupDefinition
                            .AddCollection<VisualGroup>(x => new[] { templatesGroup });

                        // Template folders, then each folder's contents through layoutChildren.
                        templatesDefinition
                            .AddCollection<VisualGroup>(x => templateFolders)
                            .AddCollection(layoutChildren);

                        // The loose template layouts become siblings of the folders under the
                        // templates group.
                        templatesDefinition
                            .AddCollection<Layout>(x => templateItems);
                    }
                }

                // Add layouts ..
                if (visibleNodes.Contains(OverlayType.Layouts))
                {
                    // Local layouts sit directly under the local group, after any sequences and
                    // templates folders.
                    localGroupDefinition
                        .AddCollection<Layout>(x => ResourcesService.Layouts);
                }
            }

            // Merged merged layout templates folder ..
            if (visibleNodes.Contains(OverlayType.ServerLayoutTemplates))
            {
                // A single merged group at the top level, with two child levels below it, each
                // taken through layoutChildren.
                configuration
                    .AddCollection<MergedLayoutTemplatesVisualGroup>(
                        x => new[] { new MergedLayoutTemplatesVisualGroup(ResourcesService) })
                    .AddCollection(layoutChildren)
                    .AddCollection(layoutChildren);
            }

            // Build servers ..

            var serversDefinition = configuration
                .AddCollection(x => ResourcesService.Servers);

            // Build server layout templates ..

            if (visibleNodes.Contains(OverlayType.ServerLayoutTemplates))
            {
                // A new ServerLayoutTemplatesVisualGroup is created for each server the lambda
                // runs on. Its Children holds the templates folder only while that server does not
                // shuffle and has at least one template.
                serversDefinition
                    .AddCollection(server => new[] { new ServerLayoutTemplatesVisualGroup(server) })
                    .AddCollection(layoutChildren)
                    .AddCollection(layoutChildren);
            }

            // Build server layouts ..

            if (visibleNodes.Contains(OverlayType.ServerLayouts))
            {
                // First the children of the server's root layouts group, then one more level using
                // the same VisualGroup test as layoutChildren.
                serversDefinition
                    .AddCollection(server => server.RootLayoutsVisualGroup.Children)
                    .AddCollection(x => (x as VisualGroup)?.Children, true);
            }

            // Runs after every definition has been added and before the binding source is built
            // from the finished configuration.
            configuration.AutoRank();
            BindingSource = new MultiSourceBindingSource(configuration);

            // One shared collection, emptied and refilled by each Generate* handler before its
            // menu shows.
            ContextMenuItems = new BindingCollection<ContextAction>();
        }

        /// <summary>
        /// Returns visible nodes.
        /// </summary>
        private HashSet<OverlayType> GetVisibleNodes()
        {
            // Visibility modes come from the layout appearance service, resolved from the current
            // domain.
            var visibilityController = new OverlayVisibilityController(Domains.CurrentDomain.ResolveService<LayoutAppearanceService>());

            // Only these five types are checked, so no other OverlayType can end up in the result.
            var nodeTypes = new[]
            {
                OverlayType.Layouts,
                OverlayType.LayoutTemplates,
                OverlayType.LayoutSequences,
                OverlayType.ServerLayouts,
                OverlayType.ServerLayoutTemplates,
            };

            var result = new HashSet<OverlayType>();

            // Gather visible nodes ...
            foreach (var item in nodeTypes)
            {
                // Only Shown counts as visible; any other mode leaves the type out of the set.
                var visibility = visibilityController.GetVisibilityMode(item);
                if (visibility == OverlayVisibilityMode.Shown)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        public ICommand GenerateSequenceFolderContextMenuCommand { get; private set; }
        public ICommand GenerateSequenceContextMenuCommand { get; private set; }
        public ICommand GenerateLayoutContextMenuCommand { get; private set; }
        public ICommand ActivateLayoutCommand { get; private set; }
        public ICommand ActivateLayoutSequenceCommand { get; private set; }

        /// <summary>
        /// Gets the context menu items.
        /// </summary>
        public BindingCollection<ContextAction> ContextMenuItems { get; private set; }

        /// <summary>
        /// The parameter is cast to Layout, so an argument of any other type throws here.
        /// </summary>
        private void OnGenerateLayoutContextMenu(object parameter)
        {
            _contextMenuClickedLayout = (Layout)parameter;
            // Cleared because the collection is shared with the sequence and folder menus.
            ContextMenuItems.Clear();

            // Delete layout..
            if (!_contextMenuClickedLayout.IsReadOnly)
            {
                // Offered only for writable layouts. CanLayoutContextMenuDelete checks the same
                // flag again when the command is queried.
                ContextMenuItems.Add(new ContextAction
                {
                    Title = Resources.MenuItem_DeleteLayout_Title,
                    Name = "DeleteLayout",
                    ActionCommand = new RelayCommand(OnLayoutContextMenuDelete, CanLayoutContextMenuDelete)
                });
            }

            // Display on ..
            var parentFrameList = WindowService.ChildrenFrameList;
            // The sub-items are built from the child frame list. OnLayoutContextMenuDisplay reads
            // each sub-item's Data as the target frame.
            var displayOnAction = ContextMenuHelper.CreateDisplayOnMenuItem(
                parentFrameList,
                OnLayoutContextMenuDisplay);
            ContextMenuItems.Add(displayOnAction);

            // Video wall ..
            var videoWallAction = ContextMenuHelper.CreateVideoWallMenuItem(
                VideoWallsCollection,
                OnLayoutContextMenuVideoWall);
            // When there is a video wall item, it is nested under "display on" rather than added
            // at the top level.
            if (videoWallAction != null)
            {
                displayOnAction.SubItems.Add(videoWallAction);
            }

            // The sub-item Data of this item is read as a frame by SetStartupLayout.
            ContextMenuItems.Add(ContextMenuHelper.CreateSetAsStartupMenuItem(
                parentFrameList,
                OnLayoutContextMenuStartup));
        }

        /// <summary>
        /// Reads the field at query time, so the answer reflects whichever layout was clicked last.
        /// </summary>
        private bool CanLayoutContextMenuDelete(object sender)
        {
            return !_contextMenuClickedLayout.IsReadOnly;
        }

        /// <summary>
        /// The field is copied to a local first, so the same layout is used after the modal prompt
        /// returns.
        /// </summary>
        private void OnLayoutContextMenuDelete(object sender)
        {
            var layout = _contextMenuClickedLayout;

            // Confirm ...
            var result = MessageBox.Show(
                WindowService.MainFrame,
                string.Format(Resources.STR_LayoutsPaneViewModel_OnDeleteLayout_Message_Format, layout.Title),
                Resources.STR_LayoutsPaneViewModel_OnDeleteLayout_Title,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            // Any answer other than Yes, including closing the box, cancels the delete.
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            // Local layouts are removed from the service by identifier. Server layouts are deleted
            // through the server they belong to.
            if (layout.IsLocal)
            {
                // Remove local...
                ResourcesService.RemoveLayout(layout.Identifier);
            }
            else
            {
                // Remove server-side...
                layout.Server.DeleteLayoutAsync(layout);
            }
        }

        /// <summary>
        /// The sender is the chosen sub-item; its Data is the frame, and a null Data ends the
        /// action.
        /// </summary>
        private void OnLayoutContextMenuDisplay(object sender)
        {
            var frameObject = ((ContextAction)sender).Data;
            if (frameObject == null)
            {
                return;
            }

            var frame = (Frame)frameObject;
            var viewModel = frame.ViewModel;
            // A frame without a view model does nothing.
            viewModel?.ActivateLayout(_contextMenuClickedLayout);
        }

        private void OnLayoutContextMenuVideoWall(object sender)
        {
            // The sub-item's Data is cast to VideoWallScreen, and the clicked layout is sent to
            // it.
            var videoWall = (VideoWallScreen)((ContextAction)sender).Data;
            videoWall.PopupResourceAsync(_contextMenuClickedLayout);
        }

        private void OnLayoutContextMenuStartup(object sender)
        {
            // Startup handling is shared with sequences through SetStartupLayout.
            SetStartupLayout(sender, _contextMenuClickedLayout);
        }

        /// <summary>
        /// Offers only a "new sequence" item and leaves _contextMenuClickedSequence as it was.
        /// </summary>
        private void OnGenerateSequenceFolderContextMenu(object parameter)
        {
            ContextMenuItems.Clear();

            // Create layout sequence...
            ContextMenuItems.Add(new ContextAction
            {
                Title = Resources.MenuItem_NewLayoutSequence_Title,
                Name = "NewLayoutSequence",
                ActionCommand = new RelayCommand(OnCreateLayoutSequence)
            });
        }

        private void OnGenerateSequenceContextMenu(object parameter)
        {
            // The cast requires a LayoutSequence argument.
            _contextMenuClickedSequence = (LayoutSequence)parameter;
            ContextMenuItems.Clear();

            // Edit layout sequence...
            ContextMenuItems.Add(new ContextAction
            {
                Title = Resources.MenuItem_EditLayoutSequence_Title,
                Name = "EditLayoutSequence",
                ActionCommand = new RelayCommand(OnEditLayoutSequences)
            });

            // Delete layout sequence...
            ContextMenuItems.Add(new ContextAction
            {
                Title = Resources.MenuItem_DeleteLayoutSequence_Title,
                Name = "DeleteLayoutSequence",
                ActionCommand = new RelayCommand(OnDeleteLayoutSequences)
            });

            // Display on ..
            var displayOnAction = GenerateSequenceDisplayOnMenuItems();
            // The "display on" item is built by GenerateSequenceDisplayOnMenuItems, which routes
            // its choices to OnActivateLayoutSequence.
            ContextMenuItems.Add(displayOnAction);

            // Set as startup...
            ContextMenuItems.Add(ContextMenuHelper.CreateSetAsStartupMenuItem(
                WindowService.ChildrenFrameList,
                OnLayoutSequenceContextMenuStartup));
        }

        /// <summary>
        /// Same shape as the layout menu's "display on" item, but the frame sub-items invoke
        /// OnActivateLayoutSequence with a ContextAction as the parameter.
        /// </summary>
        private ContextAction GenerateSequenceDisplayOnMenuItems()
        {
            var parentFrameList = WindowService.ChildrenFrameList;

            var displayOnAction = ContextMenuHelper.CreateDisplayOnMenuItem(
                parentFrameList, 
                OnActivateLayoutSequence);

            var videoWallAction = ContextMenuHelper.CreateVideoWallMenuItem(
                VideoWallsCollection,
                OnLayoutSequenceContextMenuVideoWall);
            // A video wall item, when present, is nested under "display on".
            if (videoWallAction != null)
            {
                displayOnAction.SubItems.Add(videoWallAction);
            }

            return displayOnAction;
        }

        /// <summary>
        /// Handles two kinds of caller. A LayoutSequence argument comes from a direct command or
        /// drag, and it is activated in the main frame. Any other argument is treated as a menu
        /// ContextAction whose Data is the frame that receives the last clicked sequence.
        /// </summary>
        private void OnActivateLayoutSequence(object param)
        {
            if (param is LayoutSequence layoutSequence)
            {
                // called via linked/drag operation
                var viewModel = WindowService.MainFrame.ViewModel;
                viewModel?.ActivateLayoutSequence(layoutSequence);
            }
            else
            {
                // Returns when no sequence menu has been generated yet.
                if (_contextMenuClickedSequence == null)
                    return;

                // called via context menu item
                var frameObject = ((ContextAction)param).Data;
                // A null Data means no frame was attached to the item.
                if (frameObject == null)
                {
                    return;
                }

                var frame = (Frame)frameObject;
                var viewModel = frame.ViewModel;
                viewModel?.ActivateLayoutSequence(_contextMenuClickedSequence);
            }
        }

        private void OnCreateLayoutSequence(object parameter)
        {
            // The parameterless view model opens the dialog for a new sequence. ShowDialog blocks
            // until the dialog closes.
            var dialog = new Dialog(WindowService.MainFrame, new SaveLayoutSequenceView(), new SaveLayoutSequenceViewModel());
            dialog.ShowDialog();
        }

        private void OnEditLayoutSequences(object parameter)
        {
            if (_contextMenuClickedSequence == null)
                return;

            // Passes the clicked sequence so the dialog edits it instead of creating a new one.
            var dialog = new Dialog(WindowService.MainFrame, new SaveLayoutSequenceView(), new SaveLayoutSequenceViewModel(_contextMenuClickedSequence));
            dialog.ShowDialog();
        }

        private void OnDeleteLayoutSequences(object parameter)
        {
            if (_contextMenuClickedSequence == null)
                return;

            // For example, a sequence titled "Night" fills the format's placeholder with "Night".
            var message = string.Format(DeleteLayoutSequenceConfirmationFormat, _contextMenuClickedSequence.Title);
            var result = MessageBox.Show(WindowService.MainFrame, message, DeleteLayoutSequenceTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Only a Yes answer goes on to remove the sequence.
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            // Removed from the service by identifier.
            ResourcesService.RemoveLayoutSequence(_contextMenuClickedSequence.Identifier);
        }

        private void OnLayoutSequenceContextMenuVideoWall(object sender)
        {
            var videoWall = (VideoWallScreen)((ContextAction)sender).Data;
            // The sub-item's Data is cast to VideoWallScreen, which receives the last clicked
            // sequence.
            videoWall.SendLayoutSequenceAsync(_contextMenuClickedSequence);
        }

        private void OnLayoutSequenceContextMenuStartup(object sender)
        {
            SetStartupLayout(sender, _contextMenuClickedSequence);
        }

        private void OnActivateLayout(object param)
        {
            // Any parameter that is not a Layout, including null, is ignored.
            var layout = param as Layout;
            if (layout == null)
            {
                return;
            }

            // With Ctrl held, the window service shows a triggered popup with default
            // MediaPopupArgs. Without Ctrl, the layout goes to the foregrounds view model instead.
            var isCtrlDown = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
            if (isCtrlDown)
            {
                WindowService.ShowTriggeredPopup(layout, new MediaPopupArgs());
            }
            else
            {
                _foregrounds.PopupObject(layout);
            }
        }

        /// <summary>
        /// Shared by layouts and sequences through IResource. The startup resource is written into
        /// the frame's data first, and only then are the persistent frame data saved, so the save
        /// includes the change.
        /// </summary>
        private void SetStartupLayout(object sender, IResource layoutOrSequence)
        {
            // The sub-item's Data is the frame; a null frame ends the action before anything is
            // saved.
            var frame = (Frame)((ContextAction)sender).Data;
            if (frame == null)
            {
                return;
            }

            frame.GetFrameData().SetStartupLayout(layoutOrSequence);
            WindowService.SavePersistentFramesData();
        }


        /// <summary>
        /// A per-server wrapper with no title that is not itself shown as a node. Its Children is
        /// either empty or holds the single templates folder.
        /// </summary>
        private class ServerLayoutTemplatesVisualGroup : VisualGroup
        {
            private readonly Server _server;
            private readonly VisualGroup _visualGroup;
            /// <summary>
            /// Records whether _visualGroup is currently in Children. UpdateChildren compares
            /// against it so the folder is never added twice or removed when absent.
            /// </summary>
            private bool _visualGroupShown;

            public ServerLayoutTemplatesVisualGroup(Server server)
                : base(null, 0, null, VisualGroupType.Default, false)
            {
                IsNodeVisual = false;
                Children = new BindingCollection<object>();

                _server = server;
                // The folder's children are the server's own template collection, so template
                // changes show in it directly.
                _visualGroup = new VisualGroup(Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_LayoutTemplatesFolder_Title, VisualGroupType.Layouts, true)
                {
                    Children = server.LayoutTemplates
                };

                // Both events lead to UpdateChildren: the shuffle flag changing, and the template
                // collection changing.
                _server.PropertyChanged += OnServerPropertyChanged;
                _server.LayoutTemplates.CollectionChanged += OnServerLayoutTemplatesChanged;

                // Sets the initial state, adding the folder right away if the server already
                // qualifies.
                UpdateChildren();
            }

            private void OnServerPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Other server property changes are ignored.
                if (e.PropertyName == Server.ShuffleResourcesPropertyName)
                {
                    UpdateChildren();
                }
            }

            private void OnServerLayoutTemplatesChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // While shuffling, the folder stays hidden whatever the templates do, so
                // collection changes need no update.
                if (!_server.ShuffleResources)
                {
                    UpdateChildren();
                }
            }

            private void UpdateChildren()
            {
                // For example, with ShuffleResources false and 3 templates, the folder is added.
                // When the count drops to 0, it is removed. Turning shuffle on also removes it.
                var visualGroupShouldBeShown = !_server.ShuffleResources && _server.LayoutTemplates.Count > 0;
                if (visualGroupShouldBeShown == _visualGroupShown) return;

                if (visualGroupShouldBeShown)
                {
                    Children.Add(_visualGroup);
                }
                else
                {
                    Children.Remove(_visualGroup);
                }

                _visualGroupShown = visualGroupShouldBeShown;
            }
        }

        /// <summary>
        /// One folder that gathers the templates of every server whose ShuffleResources flag is
        /// set. It is shown as a node only while it has at least one child.
        /// </summary>
        private class MergedLayoutTemplatesVisualGroup : VisualGroup, IDisposable
        {
            private readonly ResourcesService _resourcesService;
            /// <summary>
            /// Servers whose template collection this group currently listens to. The asserts keep
            /// each server in the list at most once.
            /// </summary>
            private readonly List<Server> _shuffledServers = new List<Server>();

            public MergedLayoutTemplatesVisualGroup(ResourcesService resourcesService)
                : base(Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_LayoutTemplatesFolder_Title, VisualGroupType.Layouts, true)
            {
                _resourcesService = resourcesService;

                Children = new BindingCollection<object>();
                IsNodeVisual = false;

                // Subscribes first, then replays the servers that already exist, so current and
                // future servers go through the same OnServerAdded path.
                _resourcesService.ServerAdded += OnServerAdded;
                _resourcesService.ServerRemoved += OnServerRemoved;

                foreach (var server in _resourcesService.Servers)
                {
                    OnServerAdded(_resourcesService, new ServerEventArgs(server));
                }
            }

            /// <summary>
            /// Detaches only the two service-level handlers.
            /// </summary>
            public void Dispose()
            {
                _resourcesService.ServerAdded -= OnServerAdded;
                _resourcesService.ServerRemoved -= OnServerRemoved;
            }

            private void AddChild(object child)
            {
                Children.Add(child);
                // Becomes visual on the change from 0 to 1 children.
                if (Children.Count == 1)
                {
                    IsNodeVisual = true;
                }
            }

            private void RemoveChild(object child)
            {
                Children.Remove(child);
                // Hides itself again when the last child is removed.
                if (Children.Count == 0)
                {
                    IsNodeVisual = false;
                }
            }

            private void AddShuffledServer(Server server)
            {
                // Asserts the server is not tracked already.
                Ralsavel.Diagnostics.Trace.Assert(!_shuffledServers.Contains(server));

                server.LayoutTemplates.CollectionChanged += OnServerLayoutTemplatesCollectionChanged;

                _shuffledServers.Add(server);
                // Adds every template the server has at this moment. Later changes arrive through
                // OnServerLayoutTemplatesCollectionChanged.
                foreach (var layoutTemplate in server.LayoutTemplates)
                {
                    AddChild(layoutTemplate);
                }
            }

            private void RemoveShuffledServer(Server server)
            {
                // The removal itself is the asserted expression. It must return true, meaning the
                // server was tracked.
                Ralsavel.Diagnostics.Trace.Assert(_shuffledServers.Remove(server));

                server.LayoutTemplates.CollectionChanged -= OnServerLayoutTemplatesCollectionChanged;

                // Withdraws each of the server's current templates. When the group becomes empty,
                // RemoveChild hides it.
                foreach (var layoutTemplate in server.LayoutTemplates)
                {
                    RemoveChild(layoutTemplate);
                }
            }

            private void OnServerAdded(object sender, ServerEventArgs e)
            {
                var server = e.Server;
                // Every server is watched for flag changes, but only shuffling servers contribute
                // templates.
                server.PropertyChanged += OnServerPropertyChanged;
                if (server.ShuffleResources)
                {
                    AddShuffledServer(server);
                }
            }

            private void OnServerRemoved(object sender, ServerEventArgs e)
            {
                var server = e.Server;
                // For example, if a server that is shuffling is removed, its templates leave the
                // merged folder along with it.
                server.PropertyChanged -= OnServerPropertyChanged;
                if (server.ShuffleResources)
                {
                    RemoveShuffledServer(server);
                }
            }

            private void OnServerPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName != Server.ShuffleResourcesPropertyName)
                {
                    return;
                }

                // A flag set to true adds the server and its templates; a flag set to false
                // removes them.
                var server = (Server)sender;
                if (server.ShuffleResources)
                {
                    AddShuffledServer(server);
                }
                else
                {
                    RemoveShuffledServer(server);
                }
            }

            private void OnServerLayoutTemplatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Only single-item Add and Remove are handled. Every other action, such as Reset,
                // Replace or Move, throws NotImplementedException.
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        Ralsavel.Diagnostics.Trace.Assert(e.NewItems.Count == 1);
                        AddChild(e.NewItems[0]);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        Ralsavel.Diagnostics.Trace.Assert(e.OldItems.Count == 1);
                        RemoveChild(e.OldItems[0]);
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
        }
    }
}
