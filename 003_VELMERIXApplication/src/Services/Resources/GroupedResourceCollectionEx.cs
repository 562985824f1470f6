using System.Collections;
using System.Collections.Generic;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The resources a server hands to an update filter, as a tree: a resource whose parent is one of
	/// the server's visual groups stands in that group's node, the others at the root
	/// (<see cref="Children"/>). A group node stands at the root while it holds anything.
	/// </summary>
	public class GroupedResourceCollectionEx : IUpdateResourceFilter
	{
		/// <summary>
		/// What an added or updated resource does to the collection.
		/// </summary>
		public enum UpdateAction
		{
			Add,
			Remove
		}

		private readonly Server _server;
		private readonly BindingCollection<object> _children = new BindingCollection<object>();
		private readonly Dictionary<int, IResource> _resources = new Dictionary<int, IResource>();
		private readonly Dictionary<int, VisualGroup> _groups = new Dictionary<int, VisualGroup>();
		private readonly Dictionary<int, int> _parents = new Dictionary<int, int>();

		public GroupedResourceCollectionEx(Server server)
		{
			_server = server;
		}

		public IList Children => _children;

		/// <summary>
		/// Whether a resource the server added or changed belongs to the collection.
		/// </summary>
		protected virtual UpdateAction GetUpdateResourceAction(IResource resource)
		{
			return UpdateAction.Add;
		}

		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		public void AddResource(IResource resource)
		{
			UpdateResource(resource);
		}

		public void UpdateResource(IResource resource)
		{
			if (GetUpdateResourceAction(resource) == UpdateAction.Remove)
			{
				RemoveResource(resource);
				return;
			}
			if (_resources.ContainsKey(resource.Identifier))
			{
				return;
			}
			_resources[resource.Identifier] = resource;
			int parent;
			GetList(_parents.TryGetValue(resource.Identifier, out parent) ? parent : 0).Add(resource);
		}

		public void RemoveResource(IResource resource)
		{
			if (!_resources.Remove(resource.Identifier))
			{
				return;
			}
			int parent;
			RemoveFromList(_parents.TryGetValue(resource.Identifier, out parent) ? parent : 0, resource);
		}

		public void AddRelation(int parent, int child)
		{
			if (!(_server?.FindResource(parent) is VisualGroup))
			{
				return;
			}
			RemoveRelation(_parents.GetOrDefault(child), child);
			_parents[child] = parent;
			var resource = _resources.TryGetOrNull(child);
			if (resource != null)
			{
				RemoveFromList(0, resource);
				GetList(parent).Add(resource);
			}
		}

		public void RemoveRelation(int parent, int child)
		{
			if (parent == 0 || _parents.GetOrDefault(child) != parent)
			{
				return;
			}
			_parents.Remove(child);
			var resource = _resources.TryGetOrNull(child);
			if (resource != null)
			{
				RemoveFromList(parent, resource);
				_children.Add(resource);
			}
		}

		private IList GetList(int parent)
		{
			if (parent == 0)
			{
				return _children;
			}
			var group = _groups.TryGetOrNull(parent);
			if (group == null)
			{
				var source = (VisualGroup)_server.FindResource(parent);
				_groups[parent] = group = new VisualGroup(_server, parent, source.Title, source.GroupType, false);
				_children.Add(group);
			}
			return group.Children;
		}

		private void RemoveFromList(int parent, IResource resource)
		{
			if (parent == 0)
			{
				_children.Remove(resource);
				return;
			}
			var group = _groups.TryGetOrNull(parent);
			if (group == null)
			{
				return;
			}
			group.Children.Remove(resource);
			if (group.Children.Count == 0)
			{
				_groups.Remove(parent);
				_children.Remove(group);
			}
		}
	}
}
