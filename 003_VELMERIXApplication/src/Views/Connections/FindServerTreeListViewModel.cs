/*
 * Presents the ungrouped server list and the group list in the tree shape that ITreeModel asks
 * for. The root level yields every group first, then every ungrouped server. A group yields its
 * own servers, and any other node yields nothing. Both lists are held by reference, so the owner
 * changes them and then calls OnModelUpdated to make the tree reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Connections
{
	public class FindServerTreeListViewModel : ITreeModel
	{
		public FindServerTreeListViewModel(List<FindServerData> servers, List<FindServerGroupData> serversGroups)
		{
			Servers = servers;
			ServersGroups = serversGroups;
		}

		public IEnumerable GetChildren(object parent)
		{
			if (parent == null)
			{
				foreach (var groupServer in ServersGroups)
					yield return groupServer;
				foreach (var server in Servers)
					yield return server;
			}
			else
			{
				var groupServer = parent as FindServerGroupData;
				if (groupServer != null)
				{
					foreach (var server in groupServer.Servers)
						yield return server;
				}
			}
		}
		
		/// <summary>
		/// Only groups with at least one server are expandable. An empty group or a server row
		/// returns false.
		/// </summary>
		public bool HasChildren(object parent)
		{
			var groupServer = parent as FindServerGroupData;
			if (groupServer != null && groupServer.Servers.Count > 0)
				return true;
			return false;
		}
  
		public bool IsExpanded(object parent)
		{
			var groupServer = parent as FindServerGroupData;
			if (groupServer != null && groupServer.IsExpanded)
				return true;
			return false;
		}
		
		public void SetIsExpanded(object parent, bool isExpanded)
		{
			var groupServer = parent as FindServerGroupData;
			if (groupServer != null)
				groupServer.IsExpanded = isExpanded;
		}

		public event EventHandler ModelUpdated;
		
		public void OnModelUpdated()
		{
			if (ModelUpdated != null)
				ModelUpdated(this, EventArgs.Empty);
		}
		
		private List<FindServerGroupData> ServersGroups { get; }
		private List<FindServerData> Servers { get; }
	}
}
