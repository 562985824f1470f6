using System;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

/// <summary>
/// Carries the contract of the story to edit.
/// </summary>
public class IncidentStoryDataContractEventArgs : EventArgs
{
    public IncidentStoryDataContract StoryDataContract { get; set; }
}
