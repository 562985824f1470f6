/*
 * Persisted layout of the notifications pane: the list of tab contracts, the pane width, and
 * whether the tab list is expanded and how wide it is. Initialize runs from both the constructor
 * and OnDeserializing, so a stream without a member yields the defaults. For example, the pane
 * width defaults to 420 and the expanded list width to 280.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.Notifications.DataContracts;

// NB This DataContract must be kept unchanged in the future.

[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
[DataContractIdentifier("{0C9B55C2-8EC0-402E-8067-D0266E5FE430}")]
public sealed class NotificationTabsDataContract
{
    public NotificationTabsDataContract()
    {
        Initialize();
    }

    [DataMember(Order = 0)]
    public List<NotificationTabDataContract> Tabs;
    [DataMember(Order = 0)]
    public double PaneWidth;
    [DataMember(Order = 1)]
    public bool IsTabListExpanded;
    [DataMember(Order = 2)]
    public double ExpandedTabListWidth;
        
    private void Initialize()
    {
        Tabs = new List<NotificationTabDataContract>();
        PaneWidth = 420;
        IsTabListExpanded = false;
        ExpandedTabListWidth = 280;
    }

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
        Initialize();
    }
}
