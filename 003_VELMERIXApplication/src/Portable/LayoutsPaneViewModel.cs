/*
 * Backs the layouts pane with one binding source that combines the default layout template groups
 * and items with the user's layouts. It also exposes commands that activate a layout or layout
 * sequence in the main frame. Right-click commands rebuild the shared ContextMenuItems collection
 * for a layout, a sequence folder or a sequence, and store the clicked layout or sequence in a
 * field. The menu actions created there run later and read that field, so a menu must be generated
 * before its actions execute. Deleting asks for a Yes/No confirmation first, and creating or
 * editing a sequence opens a modal dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Application.Views.Windows;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.ContextMenuButton;
using VELMERIX.Shared;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Portable
{
    public class LayoutsPaneViewModel : PaneViewModel
    {
        /// <summary>
        /// Resource strings are read once when the type is initialized; OnDeleteLayoutSequences
        /// fills the format with the sequence title.
        /// </summary>
        private static readonly string DeleteLayoutSequenceConfirmationFormat = Resources.STR_LayoutsPaneViewModel_DeleteLayoutSequenceConfirmation_Format;
        private static readonly string DeleteLayoutSequenceTitle = Resources.STR_LayoutsPaneViewModel_DeleteLayoutSequenceTitle;
        /// <summary>
        /// Layout whose context menu was generated last; the delete, display and video wall actions
        /// act on it rather than on their own parameters.
        /// </summary>
        private Layout _contextMenuClickedLayout;
        /// <summary>
        /// Sequence whose context menu was generated last; the edit, delete and display-on actions
        /// return early while it is null.
        /// </summary>
        private LayoutSequence _contextMenuClickedSequence;

        /// <summary>
        /// Wires the five commands and builds the binding source; ContextMenuItems starts empty and
        /// is refilled by each context menu handler.
        /// </summary>
        public LayoutsPaneViewModel(ForegroundsViewModel foregrounds)
            : base(OverlayType.Layouts, VELMERIX.Application.Views.Panes.LayoutsPaneViewModel.PanePurpose)
        {
            Foregrounds = foregrounds;
            Title = Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_Title;
            Icon = "LayoutIcon";
            IsVisible = true;

            GenerateSequenceFolderContextMenuCommand = new RelayCommand(OnGenerateSequenceFolderContextMenu);
            GenerateSequenceContextMenuCommand = new RelayCommand(OnGenerateSequenceContextMenu);
            GenerateLayoutContextMenuCommand = new RelayCommand(OnGenerateLayoutContextMenu);
            ActivateLayoutCommand = new RelayCommand(OnActivateLayout);
            ActivateLayoutSequenceCommand = new RelayCommand(OnActivateLayoutSequence);

            // Child selector for nested collections: a VisualGroup yields its Children, and any
            // other item yields null.
            Func<object, IEnumerable> collectionSource = x =>
            {
                var group = x as VisualGroup;
                if (group == null)
                    return null;
                return group.Children;
            };

            var conf = MultiSourceBindingSource.CreateConfiguration();
            // add layout templates and view groups:
            VisualGroup layoutTemplates = ResourcesService.DefaultLayoutTemplatesVisualGroup;
            // The default template group can be null, in which case only the user layouts are
            // added.
            if (layoutTemplates != null)
            {
                // Template children are split by type and copied into lists now, so these two
                // collections keep the children present at construction.
                List<VisualGroup> templateFolders = layoutTemplates.Children.OfType<VisualGroup>().ToList();
                List<Layout> templateItems = layoutTemplates.Children.OfType<Layout>().ToList();

                // Folders are registered with collectionSource chained after them, so each
                // folder's Children are supplied through it; template layouts are registered
                // without a child selector.
                conf.AddCollection<VisualGroup>(x => templateFolders).AddCollection(collectionSource);
                conf.AddCollection<Layout>(x => templateItems);
            }
            // add user layouts:
            conf.AddCollection<Layout>(x => ResourcesService.Layouts);
            conf.AutoRank(0);

            // User layouts come from ResourcesService.Layouts whenever that selector runs, while
            // template entries come from the fixed lists above.
            BindingSource = new MultiSourceBindingSource(conf);
            VideoWallsScreensCollection = new BindingCollection<VideoWallScreen>();
            ContextMenuItems = new BindingCollection<ContextAction>();
        }

        public ForegroundsViewModel Foregrounds { get; private set; }
        public ICommand GenerateSequenceFolderContextMenuCommand { get; private set; }
        public ICommand GenerateSequenceContextMenuCommand { get; private set; }
        public ICommand GenerateLayoutContextMenuCommand { get; private set; }
        public ICommand ActivateLayoutCommand { get; private set; }
        public ICommand ActivateLayoutSequenceCommand { get; private set; }

        public BindingCollection<VideoWallScreen> VideoWallsScreensCollection { get; private set; }
        public BindingCollection<ContextAction> ContextMenuItems { get; private set; }

        /// <summary>
        /// Activates the layout in the main frame; a parameter that is not a Layout, or a main
        /// frame without a view model, makes it do nothing.
        /// </summary>
        private void OnActivateLayout(object param)
        {
            var layout = param as Layout;
            if (layout == null)
                return;
            IMediaViewModel vm = WindowService.MainFrame.ViewModel;
            if (vm == null)
                return;
            vm.ActivateLayout(layout);
        }

        #region Layout Context Menu

        /// <summary>
        /// Adds a Delete entry only for writable layouts, then a display-on entry listing the child
        /// frames, with a video wall submenu when the helper returns one. The parameter must be a
        /// Layout, because it is cast directly and its IsReadOnly is read.
        /// </summary>
        private void OnGenerateLayoutContextMenu(object parameter)
        {
            _contextMenuClickedLayout = (Layout)parameter;

            ContextMenuItems.Clear();

            if (!_contextMenuClickedLayout.IsReadOnly)
            {
                ContextMenuItems.Add(new ContextAction
                {
                    Title = Resources.MenuItem_DeleteLayout_Title,
                    Name = "DeleteLayout",
                    ActionCommand = new RelayCommand(OnLayoutContextMenuDelete, CanLayoutContextMenuDelete)
                });
            }

            ContextAction displayItem =
                ContextMenuHelper.CreateDisplayOnMenuItem(WindowService.ChildrenFrameList,
                                                          OnLayoutContextMenuDisplay);
            ContextMenuItems.Add(displayItem);

            ContextAction wallItem = ContextMenuHelper.CreateVideoWallMenuItem(VideoWallsCollection,
                                                                               OnLayoutContextMenuVideoWall);
            if (wallItem != null)
                displayItem.SubItems.Add(wallItem);
        }

        /// <summary>
        /// Reads the stored field when queried, so it reflects whichever layout's menu was
        /// generated last.
        /// </summary>
        bool CanLayoutContextMenuDelete(object sender)
        {
            return !_contextMenuClickedLayout.IsReadOnly;
        }

        /// <summary>
        /// After a Yes answer, a local layout is removed from ResourcesService by identifier; any
        /// other layout is deleted through its server's DeleteLayoutAsync, whose task is not
        /// awaited here.
        /// </summary>
        void OnLayoutContextMenuDelete(object sender)
        {
            Layout item = _contextMenuClickedLayout;
            if (MessageBox.Show(WindowService.MainFrame,
                                string.Format(
                                    Resources.STR_LayoutsPaneViewModel_OnDeleteLayout_Message_Format,
                                    item.Title), Resources.STR_LayoutsPaneViewModel_OnDeleteLayout_Title, System.Windows.MessageBoxButton.YesNo,
                                System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                return;

            if (item.IsLocal)
            {
                ResourcesService.RemoveLayout(item.Identifier);
            }
            else
            {
                item.Server.DeleteLayoutAsync(item);
            }
        }

        /// <summary>
        /// The clicked ContextAction carries the target Frame in Data, and the stored layout is
        /// activated in that frame's view model; a null Data or view model is ignored.
        /// </summary>
        void OnLayoutContextMenuDisplay(object sender)
        {
            var item = (ContextAction)sender;
            var owner = item.Data;
            if (owner == null)
                return;
            IMediaViewModel viewmodel = ((Frame)owner).ViewModel;
            if (viewmodel != null)
                viewmodel.ActivateLayout(_contextMenuClickedLayout);
        }

        /// <summary>
        /// Data holds the VideoWallScreen picked in the submenu, and the stored layout is popped up
        /// on it asynchronously.
        /// </summary>
        void OnLayoutContextMenuVideoWall(object sender)
        {
            var item = (ContextAction)sender;
            var screen = (VideoWallScreen)item.Data;
            screen.PopupResourceAsync(_contextMenuClickedLayout);
        }

        #endregion

        #region Sequence Folder Context Menu

        /// <summary>
        /// A sequence folder offers one action, creating a new layout sequence.
        /// </summary>
        private void OnGenerateSequenceFolderContextMenu(object parameter)
        {
            ContextMenuItems.Clear();
            ContextMenuItems.Add(new ContextAction
            {
                Title = Resources.MenuItem_NewLayoutSequence_Title,
                Name = "NewLayoutSequence",
                ActionCommand = new RelayCommand(OnCreateLayoutSequence)
            });
        }

        #endregion

        #region Sequence Context Menu

        /// <summary>
        /// Stores the clicked sequence, then lists Edit, Delete and a display-on entry; the
        /// parameter must be a LayoutSequence because of the direct cast.
        /// </summary>
        private void OnGenerateSequenceContextMenu(object parameter)
        {
            _contextMenuClickedSequence = (LayoutSequence)parameter;

            ContextMenuItems.Clear();
            ContextMenuItems.Add(new ContextAction
            {
                Title = Resources.MenuItem_EditLayoutSequence_Title,
                Name = "EditLayoutSequence",
                ActionCommand = new RelayCommand(OnEditLayoutSequences)
            });
            ContextMenuItems.Add(new ContextAction
            {
                Title = Resources.MenuItem_DeleteLayoutSequence_Title,
                Name = "DeleteLayoutSequence",
                ActionCommand = new RelayCommand(OnDeleteLayoutSequences)
            });

            ContextAction displayOnMenuItems = GenerateSequenceDisplayOnMenuItems();
            ContextMenuItems.Add(displayOnMenuItems);
        }

        /// <summary>
        /// Same shape as the layout menu: the helper builds a frame list whose items call
        /// OnActivateLayoutSequence, and a non-null video wall item becomes its submenu.
        /// </summary>
        private ContextAction GenerateSequenceDisplayOnMenuItems()
        {
            ContextAction displayOnMenuItem = ContextMenuHelper.CreateDisplayOnMenuItem(
                WindowService.ChildrenFrameList, OnActivateLayoutSequence);

            ContextAction wallItem = ContextMenuHelper.CreateVideoWallMenuItem(VideoWallsCollection,
                                                                               OnLayoutSequenceContextMenuVideoWall);
            if (wallItem != null)
                displayOnMenuItem.SubItems.Add(wallItem);

            return displayOnMenuItem;
        }

        /// <summary>
        /// Serves two callers: ActivateLayoutSequenceCommand passes a LayoutSequence and plays it
        /// in the main frame, while a display-on menu item passes its ContextAction, whose Data is
        /// a Frame, and plays the stored sequence in that frame.
        /// </summary>
        private void OnActivateLayoutSequence(object param)
        {
            if (param is LayoutSequence)
            {
                var sequence = (LayoutSequence)param;
                IMediaViewModel vm = WindowService.MainFrame.ViewModel;
                if (vm == null)
                    return;
                vm.ActivateLayoutSequence(sequence);
            }
            else
            {
                // On the menu path any argument that is not a LayoutSequence is treated as a
                // ContextAction.
                if (_contextMenuClickedSequence == null)
                    return;
                var owner = ((ContextAction)param).Data;
                if (owner == null)
                    return;
                IMediaViewModel vm = ((Frame)owner).ViewModel;
                if (vm != null)
                    vm.ActivateLayoutSequence(_contextMenuClickedSequence);
            }
        }

        /// <summary>
        /// Opens a modal dialog with a fresh SaveLayoutSequenceViewModel; ShowDialog blocks until
        /// the dialog closes.
        /// </summary>
        private void OnCreateLayoutSequence(object parameter)
        {
            var model = new SaveLayoutSequenceViewModel();
            var dialog = new Dialog(WindowService.MainFrame, new SaveLayoutSequenceView(), model);
            dialog.ShowDialog();
        }

        private void OnEditLayoutSequences(object parameter)
        {
            if (_contextMenuClickedSequence == null)
                return;
            // Passing the stored sequence to the view model makes the same dialog edit that
            // sequence instead of creating one.
            var model = new SaveLayoutSequenceViewModel(_contextMenuClickedSequence);
            var dialog = new Dialog(WindowService.MainFrame, new SaveLayoutSequenceView(), model);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Removes the stored sequence by identifier only after a Yes answer; any other answer
        /// leaves it in place.
        /// </summary>
        private void OnDeleteLayoutSequences(object parameter)
        {
            if (_contextMenuClickedSequence == null)
                return;

            if (MessageBox.Show(WindowService.MainFrame,
                                string.Format(DeleteLayoutSequenceConfirmationFormat, _contextMenuClickedSequence.Title), DeleteLayoutSequenceTitle, System.Windows.MessageBoxButton.YesNo,
                                System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                return;

            ResourcesService.RemoveLayoutSequence(_contextMenuClickedSequence.Identifier);
        }

        /// <summary>
        /// Sends the stored sequence to the VideoWallScreen held in the menu item's Data.
        /// </summary>
        private void OnLayoutSequenceContextMenuVideoWall(object sender)
        {
            var item = (ContextAction)sender;
            var screen = (VideoWallScreen)item.Data;
            screen.SendLayoutSequenceAsync(_contextMenuClickedSequence);
        }

        #endregion
    }
}
