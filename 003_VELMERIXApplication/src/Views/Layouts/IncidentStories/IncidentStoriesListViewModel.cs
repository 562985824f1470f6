/*
 * View model for the incident stories list. It wraps each story contract in a Story item for
 * display and turns the create, edit and remove commands into events, leaving the data changes to
 * whoever handles them. The command parameter may be one item or a whole selection, and GetStories
 * reduces both to a list. Edit is therefore enabled for exactly one story and Remove for at least
 * one. The owner handles the events and calls Add and Remove to update Stories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

public class IncidentStoriesListViewModel : ViewModel
{
    /// <summary>
    /// Read-only wrapper whose properties read through to the contract; the contract also serves as
    /// the key that Remove looks up by reference.
    /// </summary>
    public class Story : NotifyPropertyChanged
    {
        public Story(IncidentStoryDataContract dataContract)
        {
            DataContract = dataContract;
        }
            
        public IncidentStoryDataContract DataContract { get; }
        public string Title => DataContract.Title;
        public DateTime ModifiedTime => DataContract.ModifiedTime;
        public string Description => DataContract.Description;

        public override string ToString()
        {
            return Title;
        }
    }

    public event EventHandler CreateStoryRequested;
    public event EventHandler<IncidentStoryDataContractEventArgs> EditStoryRequested;
    public event EventHandler<IncidentStoryDataContractsEventArgs> RemoveStoriesRequested;

    public IncidentStoriesListViewModel()
    {
        CreateCommand = new RelayCommand(OnCreate);
        EditCommand = new RelayCommand(OnEdit, CanEdit);
        RemoveCommand = new WindowRelayCommand(OnRemove, CanRemove);
    }

    public BindingCollection<Story> Stories { get; } = new();

    public ICommand CreateCommand { get; }
    public ICommand EditCommand { get; }
    public WindowRelayCommand RemoveCommand { get; }
        
    public void Add(IncidentStoryDataContract contract)
    {
        Stories.Add(new Story(contract));
    }

    public void Remove(IncidentStoryDataContract contract)
    {
        // Matches by reference equality on the contract; First throws if no wrapper holds this
        // contract, so callers must pass an instance that was added.
        Stories.Remove(Stories.First(x => x.DataContract == contract));
    }
        
    private void OnCreate()
    {
        CreateStoryRequested?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// A single Story gives a one-item list and a collection, such as a multi-selection, is cast
    /// element by element; anything else, including null, gives an empty list.
    /// </summary>
    private List<Story> GetStories(object obj)
    {
        switch (obj)
        {
            case Story story:
                return new List<Story> { story };
            case IEnumerable<object> enumerable:
                return enumerable.Cast<Story>().ToList();
            default:
                return new List<Story>();
        }
    }

    private int GetStoriesCount(object obj)
    {
        return GetStories(obj).Count;
    }

    private bool CanEdit(object obj)
    {
        return GetStoriesCount(obj) == 1;
    }

    private void OnEdit(object obj)
    {
        // CanEdit allows only a single selected story, so First picks that story.
        EditStoryRequested?.Invoke(this, new IncidentStoryDataContractEventArgs { StoryDataContract = GetStories(obj).First().DataContract });
    }
        
    private bool CanRemove(object sender, object args)
    {
        return GetStoriesCount(args) > 0;
    }

    private void OnRemove(object sender, object args)
    {
        // Any answer except Yes returns before the event is raised.
        if (VELMERIX.Controls.MessageBox.Show(sender, Properties.Resources.STR_QUESTION_RemoveConfirm, Properties.Resources.STR_IncidentStoriesViewModel_Title, 
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            return;

        var eventArgs = new IncidentStoryDataContractsEventArgs();
        eventArgs.StoryDataContracts.AddRange(GetStories(args).Select(x => x.DataContract));
            
        RemoveStoriesRequested?.Invoke(this, eventArgs);
    }
}
