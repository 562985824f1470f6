/*
 * Hosts the incident stories layout by switching CurrentView between the list view model and at
 * most one edit view model. List events open the editor, either empty for a new story or with the
 * chosen contract for an edit, and editor events write the result back into the list. Every save
 * or removal hands the whole list to the domain's persistent store as one
 * IncidentStoriesDataContract. The constructor reloads that data, so the stored data always comes
 * from the list's contents.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using VELMERIX.Common.Extensions;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

/// <remarks>
/// Implements interaction between <see cref="IncidentStoriesListViewModel"/>
/// and <see cref="IncidentStoryEditViewModel"/>
/// </remarks>
public class IncidentStoriesViewModel : ViewModel
{
    private readonly PlayerViewModel _player;
    private readonly IncidentStoriesListViewModel _incidentStoriesList = new();
    private IncidentStoryEditViewModel _incidentStoryEdit;
    /// <summary>
    /// Contract that the open editor replaces in the list on save; it stays null while a new story
    /// is being created, until its first save.
    /// </summary>
    private IncidentStoryDataContract _editingStoryDataContract;
    private object _currentView;

    public IncidentStoriesViewModel(PlayerViewModel player)
    {
        Title = Resources.STR_IncidentStoriesViewModel_Title;
        ToolTipTitle = Resources.STR_IncidentStoriesViewModel_ToolTipTitle;
        ToolTipDescription = Resources.STR_IncidentStoriesViewModel_ToolTipDescription;
        Icon = "IncidentStoryIcon";
        
        _player = player;

        _incidentStoriesList.CreateStoryRequested += OnCreateStoryRequested;
        _incidentStoriesList.EditStoryRequested += OnEditStoryRequested;
        _incidentStoriesList.RemoveStoriesRequested += OnRemoveStoriesRequested;

        CurrentView = _incidentStoriesList;

        LoadPersistentData();
    }

    public object CurrentView
    {
        get => _currentView;
        set => SetProperty(ref _currentView, value);
    }
    
    private void ShowIncidentStoryEdit(IncidentStoryDataContract dataContract = null)
    {
        // Only one editor may exist; opening a second one before ReleaseIncidentStoryEdit throws.
        if (_incidentStoryEdit != null)
            throw new InvalidOperationException();
        
        _incidentStoryEdit = new IncidentStoryEditViewModel(_player, dataContract);
        _incidentStoryEdit.SaveRequested += OnSaveRequested;
        _incidentStoryEdit.CancelRequested += OnEditCancelRequested;

        _editingStoryDataContract = dataContract;

        CurrentView = _incidentStoryEdit;
    }

    private void ReleaseIncidentStoryEdit()
    {
        if (_incidentStoryEdit == null)
            throw new InvalidOperationException();
        
        _incidentStoryEdit.SaveRequested -= OnSaveRequested;
        _incidentStoryEdit.CancelRequested -= OnEditCancelRequested;

        // Handlers are detached before disposal so the released editor can no longer call back
        // into this view model.
        _incidentStoryEdit.SafeDispose();
        _incidentStoryEdit = null;
        _editingStoryDataContract = null;
    }

    private void OnCreateStoryRequested(object sender, EventArgs e)
    {
        ShowIncidentStoryEdit();
    }

    private void OnEditStoryRequested(object sender, IncidentStoryDataContractEventArgs e)
    {
        ShowIncidentStoryEdit(e.StoryDataContract);
    }
    
    private void OnSaveRequested(object sender, IncidentStoryEditViewModel.SaveRequestedEventArgs e)
    {
        // The saved contract replaces the old one rather than updating it, so an edited story
        // moves to the end of the list. Remembering the new contract lets a later save from the
        // same open editor replace it again instead of adding a duplicate. For example, creating a
        // story, saving without closing and then saving again leaves exactly one story in the
        // list.
        if (_editingStoryDataContract != null)
            _incidentStoriesList.Remove(_editingStoryDataContract);
            
        _incidentStoriesList.Add(e.StoryDataContract);
        _editingStoryDataContract = e.StoryDataContract;
            
        // When Close is false the editor stays open and remains the current view.
        if (e.Close)
        {
            ReleaseIncidentStoryEdit();
            CurrentView = _incidentStoriesList;
        }
            
        SavePersistentData();
    }
        
    private void OnEditCancelRequested(object sender, EventArgs e)
    { 
        ReleaseIncidentStoryEdit();
        CurrentView = _incidentStoriesList;
    }
        
    private void OnRemoveStoriesRequested(object sender, IncidentStoryDataContractsEventArgs e)
    {
        foreach (IncidentStoryDataContract dataContract in e.StoryDataContracts)
            _incidentStoriesList.Remove(dataContract);

        SavePersistentData();
    }

    private void SavePersistentData()
    {
        var contract = new IncidentStoriesDataContract
        {
            Stories = _incidentStoriesList.Stories.Select(x => x.DataContract).ToList()
        };
            
        // Hands the complete current list to the persistent store, in display order.
        CurrentDomain.Persistent.AddCustomDataContract(contract);
    }

    private void LoadPersistentData()
    {
        var dataContract = CurrentDomain.Persistent.GetCustomDataContract<IncidentStoriesDataContract>();

        // With no stored data, as on first use, the list stays empty.
        if (dataContract == null)
            return;

        foreach (IncidentStoryDataContract story in dataContract.Stories)
            _incidentStoriesList.Add(story);
    }
}
