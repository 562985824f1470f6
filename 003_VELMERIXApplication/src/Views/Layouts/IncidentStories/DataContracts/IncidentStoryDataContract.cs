using System;
using System.Runtime.Serialization;

namespace VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;

/// <summary>
/// One saved incident story. The list shows its title, description and time of the last change.
/// </summary>
[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
public class IncidentStoryDataContract
{
    [DataMember(Order = 0)]
    public string Title;

    [DataMember(Order = 0)]
    public string Description;

    [DataMember(Order = 0)]
    public DateTime ModifiedTime;
}
