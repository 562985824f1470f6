/*
 * Edit model for a notification tab's filter, driven by the Apply, Cancel, Reset and Refresh
 * events of the accept-changes panel. It keeps two deep copies: _originalFilterData, the applied
 * filter that FilterChanged always publishes, and FilterData, the working copy bound to the
 * editor. Edits to the working copy set IsDirty through its Changed field. Apply copies the
 * working filter to the original and publishes it, and Cancel copies the original back. Selection
 * changes rebuild the source map, and every new working copy refreshes the channel selection.
 */
using System;
using System.Collections.Generic;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.Resources;
using VELMERIX.Application.Views.Layouts.Notifications.Filters.Sources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using BookmarkState = CentralServer.BookmarkState;
using Severity = CentralServer.Severity;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters;

public class FilterEditViewModel : ViewModel
{
    private readonly NotificationTabAcceptChangesViewModel _acceptChanges;
    private FilterData _originalFilterData;
    private FilterData _filterData;

    public FilterEditViewModel(NotificationTabAcceptChangesViewModel acceptChanges, FilterData filterData)
    {
        _acceptChanges = acceptChanges;
        _acceptChanges.ApplyRequested += OnApplyRequested;
        _acceptChanges.CancelRequested += OnCancelRequested;
        _acceptChanges.ResetRequested += OnResetRequested;
        _acceptChanges.RefreshRequested += OnRefreshRequested;

        ChannelsSelection = new ChannelsSelectionViewModel();
        ChannelsSelection.SelectedResourcesChanged += OnSelectedResourcesChanged;

        AvailableSeverities = new List<Severity>
            { Severity.Info, Severity.Warning, Severity.Error, Severity.Critical, Severity.Failure };

        AvailableStates = new List<BookmarkState> { BookmarkState.New, BookmarkState.InProgress, BookmarkState.Closed, BookmarkState.Won };

        _originalFilterData = filterData.DeepCopy();
        FilterData = filterData.DeepCopy();
    }

    public event EventHandler<FilterChangedEventArgs> FilterChanged;

    public List<Severity> AvailableSeverities { get; }
    public List<BookmarkState> AvailableStates { get; }
    public ChannelsSelectionViewModel ChannelsSelection { get; }

    public FilterData FilterData
    {
        get => _filterData;
        private set
        {
            var oldValue = _filterData;

            // SetProperty returns false for the same instance, which leaves the handlers and the
            // selection unchanged.
            if (!SetProperty(ref _filterData, value))
                return;

            if (oldValue != null)
                oldValue.Changed -= OnFilterDataChanged;

            _filterData.Changed += OnFilterDataChanged;

            UpdateChannelsSelection();
        }
    }

    public void SetFilterData(FilterData filterData)
    {
        _originalFilterData = filterData.DeepCopy();
        FilterData = filterData.DeepCopy();

        OnFilterChanged();
    }

    private void OnFilterChanged()
    {
        FilterChanged?.Invoke(this, new FilterChangedEventArgs { FilterData = _originalFilterData });
    }

    private void OnApplyRequested(object sender, EventArgs e)
    {
        _originalFilterData = _filterData.DeepCopy();

        OnFilterChanged();
    }

    private void OnCancelRequested(object sender, EventArgs e)
    {
        FilterData = _originalFilterData.DeepCopy();
    }

    private void OnResetRequested(object sender, EventArgs e)
    {
        // Replacing FilterData does not raise its Changed, so the reset must mark the panel dirty
        // itself.
        FilterData = DefaultFilterDataFactory.Create();
        _acceptChanges.IsDirty = true;
    }

    private void OnRefreshRequested(object sender, EventArgs e)
    {
        OnFilterChanged();
    }

    private void OnSelectedResourcesChanged(object sender, EventArgs e)
    {
        // Rebuilds the map from scratch: each selected resource's server becomes a key, and only
        // identifiers above zero are added. Selecting a server itself therefore leaves an empty
        // set, which NotificationFilter treats as the whole server. For example, selecting server
        // A and channel 5 on server B gives {A: {}, B: {5}}. Assigning the new map raises Changed,
        // which marks the panel dirty.
        var sourceFilterData = new SourceFilterData();

        foreach (IResource resource in ChannelsSelection.SelectedResources)
        {
            SortedSet<int> resourceIdentifiers = sourceFilterData.Resources.GetOrCreate(resource.ServerIdentifier);

            if (resource.Identifier > 0)
                resourceIdentifiers.Add(resource.Identifier);
        }

        FilterData.SourceFilterData = sourceFilterData;
    }

    private void UpdateChannelsSelection()
    {
        var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
        var resources = new List<IResource>();

        foreach (KeyValuePair<Guid, SortedSet<int>> pair in _filterData.SourceFilterData.Resources)
        {
            Server server = resourcesService.FindServer(pair.Key);

            // A server that the resources service cannot find is reported through Trace.Assert and
            // left out of the selection.
            if (server == null)
            {
                Trace.Assert(false);
                continue;
            }

            SortedSet<int> resourceIdentifiers = pair.Value;

            if (resourceIdentifiers.Count == 0)
            {
                resources.Add(server);
                continue;
            }

            foreach (int identifier in resourceIdentifiers)
            {
                // Identifiers that the server cannot resolve get a placeholder resource, so they
                // stay selected.
                resources.Add(server.FindResource(identifier) ?? new Resource(server) { Identifier = identifier });
            }
        }

        ChannelsSelection.SelectedResources.Reset(resources);
    }

    private void OnFilterDataChanged(object sender, EventArgs e)
    {
        _acceptChanges.IsDirty = true;
    }
}
