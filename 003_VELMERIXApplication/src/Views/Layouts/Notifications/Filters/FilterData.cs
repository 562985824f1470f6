/*
 * Notification filter criteria: text, selected severities and bookmark states, and per-server
 * source resources. It raises Changed whenever a property is set or either collection changes, and
 * FilterEditViewModel uses this to mark edits as dirty. GetPersistentData and SetPersistentData
 * convert the criteria to and from the tab's FilterDataContract. NotificationFilter builds its
 * matcher from a deep copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;
using VELMERIX.Application.Views.Layouts.Notifications.Filters.Sources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using CentralServer;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters;

/// <remarks>
///     INotificationFilter-agnostic notifications filter data.
///     Can be copied, serialized/deserialized, and used to construct an actual INotificationFilter.
/// </remarks>
public class FilterData : NotifyPropertyChanged
{
    private string _text;
    private SourceFilterData _sourceFilterData;

    public FilterData()
    {
        _text = string.Empty;

        Severities = new BindingCollection<Severity>();
        Severities.CollectionChanged += OnInternalCollectionChanged;

        States = new BindingCollection<BookmarkState>();
        States.CollectionChanged += OnInternalCollectionChanged;

        _sourceFilterData = new SourceFilterData();
    }

    /// <summary>
    /// This is a public delegate field, not an event; FilterEditViewModel adds and removes handlers
    /// on it directly.
    /// </summary>
    public EventHandler Changed;

    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    public BindingCollection<Severity> Severities { get; }
    public BindingCollection<BookmarkState> States { get; }

    public SourceFilterData SourceFilterData
    {
        get => _sourceFilterData;
        set => SetProperty(ref _sourceFilterData, value);
    }

    public FilterData DeepCopy()
    {
        // Setting properties in the initializer raises Changed on the new copy, which has no
        // handlers yet.
        var result = new FilterData
        {
            Text = string.Copy(_text),
            SourceFilterData = _sourceFilterData.DeepCopy()
        };

        // Elements are copied into the copy's own collections, so the two instances never share
        // one.
        result.Severities.Reset(Severities);
        result.States.Reset(States);

        return result;
    }

    public NotificationTabDataContract.FilterDataContract GetPersistentData()
    {
        var contract = new NotificationTabDataContract.FilterDataContract
            {
                Text = Text, Severities = Severities.Cast<int>().ToList(), States = States.Cast<int>().ToList()
            };

        // Each set is copied so that the contract holds its own sets rather than the live filter
        // sets.
        foreach (var pair in SourceFilterData.Resources)
            contract.Resources[pair.Key] = new SortedSet<int>(pair.Value);

        return contract;
    }

    public void SetPersistentData(NotificationTabDataContract.FilterDataContract contract)
    {
        Text = contract.Text;

        Severities.Reset(contract.Severities.TryCastOrSkip<Severity>());
        States.Reset(contract.States.TryCastOrSkip<BookmarkState>());

        // Clearing and refilling Resources in place sets no property, so it raises no Changed;
        // only Text and the two collections do here.
        SourceFilterData.Resources.Clear();

        foreach (var pair in contract.Resources)
            SourceFilterData.Resources[pair.Key] = new SortedSet<int>(pair.Value);
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);

        OnChanged();
    }

    private void OnChanged()
    {
        Changed?.Invoke(this, EventArgs.Empty);
    }

    private void OnInternalCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        OnChanged();
    }
}
