using System;
using System.ComponentModel;
using System.Windows.Input;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

/// <summary>
/// Edits one incident story's title and description. It only raises requests: each save hands on
/// a new contract with the time of the change, and the owner replaces the saved one with it.
/// </summary>
public class IncidentStoryEditViewModel : ViewModel, IDataErrorInfo
{
    public class SaveRequestedEventArgs : EventArgs
    {
        public IncidentStoryDataContract StoryDataContract { get; set; }

        /// <summary>
        /// True when the editor is to close after the save.
        /// </summary>
        public bool Close { get; set; }
    }

    public event EventHandler<SaveRequestedEventArgs> SaveRequested;
    public event EventHandler CancelRequested;

    private string _storyTitle;
    private string _storyDescription;

    /// <summary>
    /// A null contract is a new story, titled "new case".
    /// </summary>
    public IncidentStoryEditViewModel(PlayerViewModel player, IncidentStoryDataContract dataContract)
    {
        StoryTitle = dataContract != null ? dataContract.Title : Resources.STR_IncidentStoryEditViewModel_NewCase;
        StoryDescription = dataContract?.Description;

        SaveCommand = new RelayCommand(_ => OnSave(false), CanSave);
        SaveAndCloseCommand = new RelayCommand(_ => OnSave(true), CanSave);
        CancelCommand = new RelayCommand(() => CancelRequested?.Invoke(this, EventArgs.Empty));

        DataErrorInfoHandler.RegisterHandler(nameof(StoryTitle), StoryTitleErrorHandler);
    }

    public DataErrorInfoHandler DataErrorInfoHandler { get; } = new DataErrorInfoHandler();

    public string StoryTitle
    {
        get => _storyTitle;
        set => SetProperty(ref _storyTitle, value);
    }

    public string StoryDescription
    {
        get => _storyDescription;
        set => SetProperty(ref _storyDescription, value);
    }

    public ICommand SaveCommand { get; }
    public ICommand SaveAndCloseCommand { get; }
    public ICommand CancelCommand { get; }

    public string Error => null;

    public string this[string columnName] => DataErrorInfoHandler.CheckError(columnName);

    private bool CanSave(object obj)
    {
        return DataErrorInfoHandler.IsValid;
    }

    private void OnSave(bool close)
    {
        var dataContract = new IncidentStoryDataContract
        {
            Title = StoryTitle,
            Description = StoryDescription,
            ModifiedTime = DateTime.Now
        };
        SaveRequested?.Invoke(this, new SaveRequestedEventArgs { StoryDataContract = dataContract, Close = close });
    }

    private string StoryTitleErrorHandler()
    {
        return string.IsNullOrWhiteSpace(StoryTitle) ? Resources.STR_IncidentStoryEditViewModel_TitleEmptyError : null;
    }
}
