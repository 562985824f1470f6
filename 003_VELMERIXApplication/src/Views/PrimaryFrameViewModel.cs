using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Quanelin.Serialization;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Connections;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Menu;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Views
{
    /// <summary>
    /// What a frame shows: the menu, the panes beside the active tab, and the tabs
    /// (foregrounds). As the frame's media view model it hands layouts and resources to the
    /// layouts of the active live or playback tab.
    /// </summary>
    public class PrimaryFrameViewModel : ViewModel, IMediaViewModel, IDisposable
    {
        public PrimaryFrameViewModel()
        {
            Title = ProductInformation.ProductName;

            Foregrounds = new ForegroundsViewModel();
            Panes = new PanesViewModel();
            // The panes of all tabs are added once here. Later only the set that is visible
            // changes, with the active tab.
            Panes.AddPanes(Foregrounds.Items.SelectMany(x => x.Panes));

            Menu = new FileMenuViewModel(this);
            Connections = new ToggleConnectionsViewModel();

            // Every later change of Active updates the visible panes. The call below shows those
            // of the tab active at start.
            Foregrounds.PropertyChanged += OnForegroundsPropertyChanged;
            UpdateVisiblePanes();
        }

        public BaseFileMenuViewModel Menu { get; }

        public PanesViewModel Panes { get; }

        /// <summary>
        /// The frame's button that opens the connections dialog.
        /// </summary>
        public ToggleConnectionsViewModel Connections { get; }

        public ForegroundsViewModel Foregrounds { get; }

        /// <summary>
        /// Media is the active tab's media, and the IMediaViewModel members below forward to it,
        /// except PopupResource.
        /// </summary>
        public bool WasLayoutPopup => Media.WasLayoutPopup;

        /// <summary>
        /// Read on each call, so a call reaches the media of whichever tab is active at that
        /// moment.
        /// </summary>
        private IMediaViewModel Media => Foregrounds.Media;

        /// <summary>
        /// The panes' data and the events tab's alert bookmark tabs (none in the portable player).
        /// </summary>
        public void GetPersistentData(DataContractsStorage storage)
        {
            // When Events is null, or its view model is no NotificationLayoutViewModel, only the
            // panes' data is stored; SetPersistentData likewise reads only that.
            Panes.GetPersistentData(storage);
            (Foregrounds.Events?.ViewModel as NotificationLayoutViewModel)?.NotificationsTabs.GetPersistentData(storage);
        }

        public void SetPersistentData(DataContractsStorage storage)
        {
            Panes.SetPersistentData(storage);
            (Foregrounds.Events?.ViewModel as NotificationLayoutViewModel)?.NotificationsTabs.SetPersistentData(storage);
        }

        public bool ActivateLayout(Layout layout) => Media.ActivateLayout(layout);

        public bool SetViewPort(int index, ViewPortData data) => Media.SetViewPort(index, data);

        public bool ActivateLayoutSequence(LayoutSequence sequence) => Media.ActivateLayoutSequence(sequence);

        public bool CheckExecutedLayoutSequence(LayoutSequence sequence) => Media.CheckExecutedLayoutSequence(sequence);

        public bool IsLiveModeActive() => Media.IsLiveModeActive();

        public bool PopupLayout(Layout layout) => Media.PopupLayout(layout);

        public void ResetPopupLayoutCycle() => Media.ResetPopupLayoutCycle();

        public void PopupObject(object item, MediaPopupArgs args) => Media.PopupObject(item, args);

        /// <summary>
        /// Goes to Foregrounds rather than to the active tab's media.
        /// </summary>
        public bool PopupResource(IResource resource, MediaPopupArgs args) => Foregrounds.PopupResource(resource, args);

        public bool HasResource(IResource resource) => Media.HasResource(resource);

        public bool HasEmptyViewPort() => Media.HasEmptyViewPort();

        public bool IsPopupIndexCycleCompleted() => Media.IsPopupIndexCycleCompleted();

        public void ResetPopupIndexCycle() => Media.ResetPopupIndexCycle();

        public void SetPopupIndexCycleCompleted() => Media.SetPopupIndexCycleCompleted();

        public bool HighlightOnMap(int channelId, List<int> mapIdList) => Media.HighlightOnMap(channelId, mapIdList);

        public bool TrySelectFirstAvailableViewport() => Media.TrySelectFirstAvailableViewport();

        public void SelectPrevViewport() => Media.SelectPrevViewport();

        public void SelectNextViewport() => Media.SelectNextViewport();

        public int GetViewportsCount() => Media.GetViewportsCount();

        public void UnmapAllViewports() => Media.UnmapAllViewports();

        public void AutoMapAllViewports(IEnumerable<Channel> channels) => Media.AutoMapAllViewports(channels);

        public ViewPortContainerViewModel GetSelectedViewPort() => Media.GetSelectedViewPort();

        public void Dispose()
        {
            // Unsubscribing first keeps changes raised while Foregrounds is disposed from reaching
            // UpdateVisiblePanes.
            Foregrounds.PropertyChanged -= OnForegroundsPropertyChanged;
            Foregrounds.Dispose();
        }

        private void OnForegroundsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ForegroundsViewModel.Active))
            {
                UpdateVisiblePanes();
            }
        }

        /// <summary>
        /// The panes beside the frame are those of the active tab.
        /// </summary>
        private void UpdateVisiblePanes()
        {
            // With no active tab, no panes are shown.
            Panes.SetVisiblePanes(Foregrounds.Active != null ? (IEnumerable<PaneViewModel>)Foregrounds.Active.Panes : new PaneViewModel[0]);
        }
    }
}
