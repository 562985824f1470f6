/*
 * Wraps one external service group as a tree node that owns one view model per channel. The
 * channel view models are keyed by channel identifier so that relation updates coming from the
 * server node can find and drop them. AddChannel and RemoveChannel keep that dictionary and the
 * bound Channels list in step. A selection view model is created only when the owning collection
 * allows multiple selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Common.Extensions.Collections.Generic;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class ExternalServiceGroupViewModel : DataNodeViewModel
	{
		public ExternalServiceServerViewModel Server { get; private set; }
		public ExternalServiceGroup ExternalServiceGroup { get; private set; }
		
		public ExternalServiceGroupViewModel(ServerCollection owner, ExternalServiceServerViewModel server, ExternalServiceGroup group)
		{
			_owner = owner;

			Server = server;
			ExternalServiceGroup = group;
			Channels = new BindingCollection<ExternalServiceChannelViewModel>();
			// Only channels already in the group are added here; later ones arrive through
			// AddChannel when the server node reports a relation.
			foreach (Channel channel in group.Channels)
				AddChannel(channel);
			
			if (!owner.IsSingleSelection)
				Selection = new SourceSelectionViewModel(owner, this);
		}
		
		public string Title
		{
			get { return _title; }
			set
			{
				// Node text listeners are notified only when the title actually changes.
				if (SetProperty(ref _title, value))
					OnNodeTextChanged();
			}
		}
		
		public BindingCollection<ExternalServiceChannelViewModel> Channels { get; private set; }
		public SourceSelectionViewModel Selection { get; private set; }
		
		public void Update(ExternalServiceGroup group)
		{
			// The title is copied from the wrapped group, not from the argument, so both must be
			// the same instance.
			Trace.Assert(group == ExternalServiceGroup);
			
			Title = ExternalServiceGroup.Title;
		}
		
		public void AddChannel(Channel channel)
		{
			int id = channel.Identifier;
			// A duplicate identifier throws instead of replacing an entry, so the dictionary and
			// Channels never disagree.
			if (_channels.ContainsKey(id))
				throw new InvalidOperationException();
			
			ExternalServiceChannelViewModel viewModel = new ExternalServiceChannelViewModel(_owner, this, channel);
			_channels[id] = viewModel;
			Channels.Add(viewModel);
		}
		
		public void RemoveChannel(Channel channel)
		{
			var identifier = channel.Identifier;
			ExternalServiceChannelViewModel viewModel = _channels.TryGetOrNull(identifier);
			if (viewModel == null)
				throw new InvalidOperationException();

			_channels.Remove(identifier);
			Channels.Remove(viewModel);
			viewModel.Selection.UnselectCommand.Execute(null);
		}
		
		public int GetSelectedChannelsCount()
		{
			return Channels.Count(channel => channel.Selection.IsSelected);
		}
		
		#region DataNodeItem
		
		public override string GetNodeText()
		{
			return Title;
		}
		
		public override string GetNodeName()
		{
			return Title;
		}
		
		#endregion

		private readonly ServerCollection _owner;
		
		private string _title;
		private readonly Dictionary<int, ExternalServiceChannelViewModel> _channels = new Dictionary<int, ExternalServiceChannelViewModel>();
	}
}
