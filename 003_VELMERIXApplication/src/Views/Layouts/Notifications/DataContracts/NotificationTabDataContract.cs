/*
 * Serializable settings for one notification tab. They hold its filter (text, severity and state
 * codes, and per-server resource identifiers) together with a title, icon, icon color and pinned
 * flag. The DataContract name and identifier fix how stored data is matched to this type. Each
 * class resets its fields in OnDeserializing, so members that are absent from the stored data keep
 * their defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Media;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.Notifications.DataContracts;

// NB This DataContract must be kept unchanged in the future.

[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123", Name = "NotificationsDataContract")]
[DataContractIdentifier("{659FDCC8-2F38-4CDA-8D11-FC6E9DD62D43}")]
public sealed class NotificationTabDataContract
{
    public NotificationTabDataContract()
    {
        Initialize();
    }

    [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
    public sealed class FilterDataContract
    {
        [DataMember(Order = 0)]
        public string Text;
        [DataMember(Order = 0)]
        public List<int> Severities;
        [DataMember(Order = 0)]
        public List<int> States;
        [DataMember(Order = 0)]
        public Dictionary<Guid, SortedSet<int>> Resources;

        public FilterDataContract()
        {
            Initialize();
        }

        private void Initialize()
        {
            Text = string.Empty;
            Severities = new List<int>();
            States = new List<int>();
            Resources = new Dictionary<Guid, SortedSet<int>>();
        }

        /// <summary>
        /// DataContractSerializer does not run constructors, so without this hook any absent member
        /// would stay null.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }

    /// <summary>
    /// Members with equal Order are written alphabetically, and the Order 1 members come after
    /// Filter.
    /// </summary>
    [DataMember(Order = 0)]
    public FilterDataContract Filter;

    [DataMember(Order = 1)]
    public string Title;

    [DataMember(Order = 1)]
    public string Icon;

    [DataMember(Order = 1)]
    public Color IconColor;

    [DataMember(Order = 1)]
    public bool IsPinned;

    private void Initialize()
    {
        Filter = new FilterDataContract();
        Title = string.Empty;
        Icon = string.Empty;
        IconColor = Colors.White;
        IsPinned = false;
    }

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
        Initialize();
    }
}
