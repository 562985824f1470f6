/*
 * Server-level node of the source tree that turns resource notifications into group nodes and
 * channel relations. UpdateResource creates a group node the first time it sees a group and
 * refreshes that node's title on every call. RemoveResource drops the node and unselects it. The
 * relation calls move a channel into or out of its group node. Groups are held both in a
 * dictionary keyed by identifier and in the bound Groups list, and only groups whose type matches
 * the owner's GroupType are accepted.
 */
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Common.Extensions.Collections.Generic;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class ExternalServiceServerViewModel : ServerNodeBase<ServerCollection>, IUpdateResourceFilter
	{
		public BindingCollection<ExternalServiceGroupViewModel> Groups { get; private set; }
		public SourceSelectionViewModel Selection { get; private set; }
		
		public ExternalServiceServerViewModel()
		{
			Groups = new BindingCollection<ExternalServiceGroupViewModel>();
		}
		
		public override void Initialize(ServerCollection owner, Server server)
		{
			base.Initialize(owner, server);
			
			// In single-selection mode Selection stays null, as it does for group nodes, so
			// callers test it for null before use.
			if (!owner.IsSingleSelection)
				Selection = new SourceSelectionViewModel(owner, this);
		}

		public int GetSelectedGroupsCount()
		{
			return Groups.Count(group => group.Selection != null && group.Selection.IsSelected);
		}
		
		#region IUpdateResourceFilter

		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		public void AddResource(IResource resource)
		{
		}

		public void UpdateResource(IResource resource)
		{
			// The cast assumes every updated resource is an ExternalServiceGroup; any other type
			// throws.
			ExternalServiceGroup group = (ExternalServiceGroup)resource;
			if (!group.GroupType.Equals(Owner.GroupType))
				return;
			
			int id = group.Identifier;
			ExternalServiceGroupViewModel viewModel = _groups.TryGetOrNull(id);
			if (viewModel == null)
			{
				// The new node wraps this same group instance, so the assertion in its Update
				// holds.
				_groups[id] = viewModel = new ExternalServiceGroupViewModel(Owner, this, group);
				Groups.Add(viewModel);
			}
			viewModel.Update(group);
		}

		public void RemoveResource(IResource resource)
		{
			int identifier = resource.Identifier;
			ExternalServiceGroupViewModel group = _groups.TryGetOrNull(identifier);
			if (group == null)
				return;
			
			_groups.Remove(identifier);
			Groups.Remove(group);
			
			if (group.Selection != null)
				group.Selection.UnselectCommand.Execute(null);
		}

		public void AddRelation(int parentIdentifier, int childIdentifier)
		{
			ExternalServiceGroupViewModel group;
			Channel channel;
			if (!GetGroupViewModelAndChannel(parentIdentifier, childIdentifier, out group, out channel))
				return;

			group.AddChannel(channel);
		}

		public void RemoveRelation(int parentIdentifier, int childIdentifier)
		{
			ExternalServiceGroupViewModel group;
			Channel channel;
			if (!GetGroupViewModelAndChannel(parentIdentifier, childIdentifier, out group, out channel))
				return;

			group.RemoveChannel(channel);
		}
		
		private bool GetGroupViewModelAndChannel(int groupIdentifier, int channelIdentifier, out ExternalServiceGroupViewModel group, out Channel channel)
		{
			// Both relation calls do nothing unless the parent is a known group and the child
			// identifier resolves to a Channel on this server.
			channel = null;
			
			group = _groups.TryGetOrNull(groupIdentifier);
			if (group == null)
				return false;
			
			channel = Server.FindResource(channelIdentifier) as Channel;
			return channel != null;
		}

		#endregion

		private readonly Dictionary<int, ExternalServiceGroupViewModel> _groups = new Dictionary<int, ExternalServiceGroupViewModel>();
	}
}
