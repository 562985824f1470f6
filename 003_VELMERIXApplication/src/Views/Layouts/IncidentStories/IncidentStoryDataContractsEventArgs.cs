/*
 * Event data listing the story contracts to remove; the list starts empty and the sender fills it
 * with AddRange.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

public class IncidentStoryDataContractsEventArgs : EventArgs
{
    public List<IncidentStoryDataContract> StoryDataContracts { get; set; } = new();
}
