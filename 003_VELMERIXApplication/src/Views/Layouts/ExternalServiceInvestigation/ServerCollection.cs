/*
 * Root collection of server nodes for one group type, and the hub for selection and change
 * notifications. AddGroup and RemoveGroup keep a flat list of groups, subscribe to their criteria
 * and capability events, and pass each group to its server node, which is created on first use.
 * Selection requests from any node level enter through OnSourceSelection. They spread down to
 * channels and back up to group and server flags. A set of selected channels feeds the selection
 * queries. SelectionChanged and CriteriasUpdated are raised through DispatcherInvoker instances,
 * and CapabilitiesUpdated is raised directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Common.Extensions.Collections.Generic;
using Quanelin.DomainResources;
using Ralsavel.Diagnostics;
using Server = VELMERIX.Application.Services.Resources.Server;
using ExternalService = VELMERIX.Application.Services.Resources.ExternalService;
using ExternalServiceGroup = VELMERIX.Application.Services.Resources.ExternalServiceGroup;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class ServerCollection : BindingCollection<ExternalServiceServerViewModel>
	{
		public event EventHandler SelectionChanged;
		public event EventHandler CriteriasUpdated;
		public event EventHandler CapabilitiesUpdated;
		
		public Guid GroupType { get; private set; }
		public bool IsSingleSelection { get; set; }
		
		public List<ExternalServiceGroup> Groups { get; private set; }
		
		public ServerCollection(Guid groupType)
		{
			GroupType = groupType;
			_selectionChangedInvoker = new DispatcherInvoker(System.Windows.Threading.DispatcherPriority.Input, OnSelectionChangedInvoked);
			_criteriasUpdatedInvoker = new DispatcherInvoker(System.Windows.Threading.DispatcherPriority.Normal, OnCriteriasUpdatedInvoked);
			Groups = new List<ExternalServiceGroup>();
		}

		public ExternalServiceCapabilities Capabilities
		{
			get
			{
				// The result is the bitwise OR of all groups' flags, so it is None when there are
				// no groups, and a group with flag A plus one with flag B gives A|B.
				ExternalServiceCapabilities capabilities = ExternalServiceCapabilities.None;
				foreach (var group in Groups)
					capabilities |= group.Capabilities;

				return capabilities;
			}
		}
		
		public void AddGroup(Server server, ExternalServiceGroup group)
		{
			Trace.Assert(GroupType == group.GroupType);
			Trace.Assert(!Groups.Contains(group));

			ExternalServiceServerViewModel node = _nodesDictionary.TryGetOrNull(server);
			if (node == null)
			{
				node = new ExternalServiceServerViewModel();
				node.Initialize(this, server);
				_nodesDictionary[server] = node;
				Add(node);
			}
			
			Groups.Add(group);
			group.CriteriasUpdated += OnGroupCriteriasUpdated;
			// Calling each handler once right after subscribing notifies listeners about the new
			// group without waiting for the group to raise an event.
			OnGroupCriteriasUpdated(group, EventArgs.Empty);
			group.CapabilitiesUpdated += OnGroupCapabilitiesUpdated;
			OnGroupCapabilitiesUpdated(group, EventArgs.Empty);
			node.UpdateResource(group);
		}
		
		public void RemoveGroup(Server server, ExternalServiceGroup group)
		{
			Trace.Assert(GroupType == group.GroupType);

			var node = _nodesDictionary.TryGetOrNull(server);
			if (node == null)
			{
				Trace.Assert(false);
				return;
			}

			// An unknown server or group stops the removal; the server node stays in place even
			// after its last group is gone.
			if (!Groups.Remove(group))
			{
				Trace.Assert(false);
				return;
			}

			group.CriteriasUpdated -= OnGroupCriteriasUpdated;
			// The handlers run once more after unsubscribing so listeners see criteria and
			// capabilities without this group.
			OnGroupCriteriasUpdated(group, EventArgs.Empty);
			group.CapabilitiesUpdated -= OnGroupCapabilitiesUpdated;
			OnGroupCapabilitiesUpdated(group, EventArgs.Empty);
			node.RemoveResource(group);
		}

		public void AddRelation(Server server, int parent, int child)
		{
			ExternalServiceServerViewModel node = _nodesDictionary.TryGetOrNull(server);
			if (node == null)
				return;

			node.AddRelation(parent, child);
		}

		public void RemoveRelation(Server server, int parent, int child)
		{
			ExternalServiceServerViewModel node = _nodesDictionary.TryGetOrNull(server);
			if (node == null)
				return;

			node.RemoveRelation(parent, child);
		}

		/// <summary>
		/// The source is tried as a server node, then a group node, then a channel node; any other
		/// object is ignored.
		/// </summary>
		public void OnSourceSelection(object source, bool select)
		{
			ExternalServiceServerViewModel server = source as ExternalServiceServerViewModel;
			if (server != null)
			{
				OnServerSelection(server, select);
				return;
			}

			ExternalServiceGroupViewModel group = source as ExternalServiceGroupViewModel;
			if (group != null)
			{
				OnGroupSelection(group, select);
				return;
			}
			
			ExternalServiceChannelViewModel channel = source as ExternalServiceChannelViewModel;
			if (channel != null)
			{
				OnChannelSelection(channel, select);
				return;
			}
		}

		public IEnumerable<Channel> GetSelectedChannels()
		{
			// Channels are yielded lazily from the live set, so changing the selection while a
			// caller enumerates makes the enumeration throw.
			foreach (ExternalServiceChannelViewModel channelViewModel in _selectedChannels)
				yield return channelViewModel.Channel;
		}

		public ICollection<ExternalService> GetSelectedServices()
		{
			var result = new HashSet<ExternalService>();
			foreach (ExternalServiceChannelViewModel channelViewModel in _selectedChannels)
			{
				if (!channelViewModel.Selection.IsSelected)
				{
					Trace.Assert(false);
					continue;
				}

				// A service counts when its channel map contains the selected channel's
				// identifier; the HashSet keeps each service once even when several selected
				// channels share it.
				foreach (ExternalService service in channelViewModel.Group.ExternalServiceGroup.Services)
					if (service.Channels.ContainsKey(channelViewModel.Identifier))
						result.Add(service);
			}

			return result;
		}
		
		/// <summary>
		/// Unlike GetSelectedServices, this walks the whole node tree and reads each channel's
		/// IsSelected flag instead of the selected set. For example, if channels 7 and 9 are
		/// selected in a group whose service S lists both, then result[server][S].Targets holds 7
		/// and 9. A server with no matching selected channel gets no entry, because its inner
		/// dictionary is created only on a match.
		/// </summary>
		public Dictionary<Server, Dictionary<ExternalService, ExternalServiceTargets>> GetSelecteServiceTargets()
		{
			Dictionary<Server, Dictionary<ExternalService, ExternalServiceTargets>> result = new Dictionary<Server, Dictionary<ExternalService, ExternalServiceTargets>>();
			
			foreach (var externalServiceServerViewModel in this)
			{
				foreach (var externalServiceGroupViewModel in externalServiceServerViewModel.Groups)
				{
					foreach (var externalServiceChannelViewModel in externalServiceGroupViewModel.Channels)
					{
						if (!externalServiceChannelViewModel.Selection.IsSelected)
							continue;

						foreach (var externalService in externalServiceGroupViewModel.ExternalServiceGroup.Services)
						{
							if (!externalService.Channels.ContainsKey(externalServiceChannelViewModel.Identifier))
								continue;

							Dictionary<ExternalService, ExternalServiceTargets> services = result.GetOrCreate(externalServiceServerViewModel.Server);
							
							ExternalServiceTargets externalServiceTargets = services.TryGetOrNull(externalService);
							if (externalServiceTargets == null)
								services[externalService] = externalServiceTargets =
									new ExternalServiceTargets() {ServiceId = externalService.Identifier};
							externalServiceTargets.Targets.Add(externalServiceChannelViewModel.Identifier);
						}
					}
				}
			}
			
			return result;
		}
		
		private void OnSelectionChangedInvoked()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		private void OnCriteriasUpdatedInvoked()
		{
			if (CriteriasUpdated != null)
				CriteriasUpdated(this, EventArgs.Empty);
		}

		private void OnGroupCriteriasUpdated(object sender, EventArgs e)
		{
			_criteriasUpdatedInvoker.InvokeOnce();
		}

		private void OnGroupCapabilitiesUpdated(object sender, EventArgs e)
		{
			if (CapabilitiesUpdated != null)
				CapabilitiesUpdated(this, EventArgs.Empty);
		}

		private void OnChannelSelectionChanged(ExternalServiceChannelViewModel channel, bool selected)
		{
			if (selected)
				_selectedChannels.Add(channel);
			else
				_selectedChannels.Remove(channel);
			
			_selectionChangedInvoker.InvokeOnce();
		}
		
		/// <summary>
		/// The value is pushed to every channel, and each channel is recorded in or removed from
		/// the selected set.
		/// </summary>
		private void SelectGroup(ExternalServiceGroupViewModel group, bool select)
		{
			group.Selection.IsSelected = select;

			foreach (ExternalServiceChannelViewModel channel in group.Channels)
			{
				channel.Selection.IsSelected = select;
				OnChannelSelectionChanged(channel, select);
			}
		}
		
		private void OnServerSelection(ExternalServiceServerViewModel server, bool select)
		{
			server.Selection.IsSelected = select;
			
			foreach (ExternalServiceGroupViewModel group in server.Groups)
			{
				SelectGroup(group, select);
			}
		}
		
		private void UpdateServerSelection(ExternalServiceServerViewModel server)
		{
			// A server shows as selected only when all its groups are; with no groups the counts
			// are 0 and 0, so it counts as selected.
			server.Selection.IsSelected = server.Groups.Count == server.GetSelectedGroupsCount();
		}
		
		private void OnGroupSelection(ExternalServiceGroupViewModel group, bool select)
		{
			SelectGroup(group, select);
			UpdateServerSelection(group.Server);
		}

		private void OnChannelSelection(ExternalServiceChannelViewModel channel, bool select)
		{
			channel.Selection.IsSelected = select;
			OnChannelSelectionChanged(channel, select);
			
			// In single-selection mode the previously selected channel is cleared and dropped from
			// the set, so a new choice replaces the old one, and group and server flags are left
			// alone.
			if (IsSingleSelection)
			{
				if (_lastSelection != null && _lastSelection != channel.Selection)
				{
					_lastSelection.IsSelected = false;
					_selectedChannels.RemoveWhere(c => c.Selection == _lastSelection);
				}
				_lastSelection = channel.Selection;
				return;
			}

			// Otherwise the group flag follows whether all its channels are selected, so 2 of 3
			// gives false; the server flag is recomputed only when the group flag actually
			// changes.
			var isAllSelected = channel.Group.Channels.Count == channel.Group.GetSelectedChannelsCount();
			if (isAllSelected == channel.Group.Selection.IsSelected)
				return;
			
			channel.Group.Selection.IsSelected = isAllSelected;
			UpdateServerSelection(channel.Group.Server);
		}

		private readonly DispatcherInvoker _selectionChangedInvoker;
		private readonly DispatcherInvoker _criteriasUpdatedInvoker;
		/// <summary>
		/// Only single-selection mode uses this; it holds the selection object of the channel
		/// chosen last.
		/// </summary>
		private SourceSelectionViewModel _lastSelection;
		private readonly Dictionary<Server, ExternalServiceServerViewModel> _nodesDictionary = new Dictionary<Server, ExternalServiceServerViewModel>();
		private readonly HashSet<ExternalServiceChannelViewModel> _selectedChannels = new HashSet<ExternalServiceChannelViewModel>();
	}
}
