using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;

/// <summary>
/// The saved incident stories, kept in list order with the domain's custom data.
/// </summary>
[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123"), DataContractIdentifier("{60DA1843-E5CF-4D6A-AC5F-59439E416543}")]
public class IncidentStoriesDataContract
{
    [DataMember(Order = 0)]
    public List<IncidentStoryDataContract> Stories = new List<IncidentStoryDataContract>();
}
