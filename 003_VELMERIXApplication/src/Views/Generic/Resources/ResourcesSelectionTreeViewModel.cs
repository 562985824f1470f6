/*
 * Builds a checkable tree of objects from the roots through the scheme and reports which objects
 * the user selected. Objects passed to SetSelection are preselected as their nodes are created.
 * Those never met in the tree are kept and returned with the selection, so they survive an edit.
 * Once the nodes exist, a binding source flattens them for display and filtering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SelectableDataNodes;
using VELMERIX.Common;
using VELMERIX.Theme;

namespace VELMERIX.Application.Views.Generic.Resources
{
	public class ResourcesSelectionTreeViewModel : SelectableDataNodesViewModel, ISelectableDataNodeSelectionHelper
	{

		/// <summary>
		/// Mapped through GetSourceObject, so a wrapper node matches the group it wraps.
		/// </summary>
		private HashSet<object> _preSelectedObjects = new HashSet<object>();
		/// <summary>
		/// Selected objects not yet found as a node's content. CreateNode removes each one it
		/// meets.
		/// </summary>
		private HashSet<object> _unknownObjects = new HashSet<object>();
		private MultiSourceBindingSource _bindingSource;
		private string _filter;

		public ResourcesSelectionTreeScheme Scheme { get; set; } = new ResourcesSelectionTreeScheme();

		public bool IgnoreRootSelection { get; set; }

		/// <summary>
		/// This is null until SetRoots builds the binding source, so Items and Filter need the
		/// roots to be set first.
		/// </summary>
		public ObservableCollection<DataNode> Items => _bindingSource.Collection;

		public string Filter
		{
			get => _filter;
			set
			{
				if (!SetProperty(ref _filter, value))
				{
					return;
				}
				_bindingSource.SetFilter(_filter);
			}
		}

		public void SetSelection(IEnumerable selectedObjects)
		{
			// Preselection is applied while nodes are created, so it must be set first.
			if (Children.Count > 0)
			{
				throw new InvalidOperationException("Selection must be set before roots");
			}
			_unknownObjects = new HashSet<object>(selectedObjects.Cast<object>());
			_preSelectedObjects = new HashSet<object>(_unknownObjects.Select(GetSourceObject));
		}

		public HashSet<object> GetSelection()
		{
			var selection = new HashSet<object>();
			GetSelectedChildrenRecursive(this, selection);
			selection.UnionWith(_unknownObjects);
			return selection;
		}

		public void ResetSelection()
		{
			_unknownObjects.Clear();
			ResetChildrenSelectionRecursive(this);
		}

		/// <summary>
		/// Checked while the node is selected, indeterminate while only some below it are; the user
		/// may change every node.
		/// </summary>
		public bool? DetermineCheckBoxState(object instance, out bool locked)
		{
			var node = (ISelectableDataNode)instance;
			// No node is ever locked.
			locked = false;
			if (node.IsSelected)
			{
				return true;
			}
			return HasSelectedChildren(node) ? (bool?)null : false;
		}

		/// <summary>
		/// Checking selects the node, what is below it and each parent whose children are then all
		/// selected (not a top node); unchecking clears the node, what is below it and its selected
		/// parents.
		/// </summary>
		public void ApplyCheckBoxState(object instance, bool? isChecked)
		{
			var node = (ISelectableDataNode)instance;
			if (isChecked == true)
			{
				SelectItem(node);
			}
			else
			{
				SelectionHelper.Deselect(node);
			}
		}

		private static bool HasSelectedChildren(ISelectableDataNode node)
		{
			// Searches the whole subtree, so a selection at any depth makes an ancestor
			// indeterminate.
			return node.Children.Any(x => x.IsSelected || HasSelectedChildren(x));
		}

		public void SetRoots(IEnumerable roots)
		{
			if (Scheme == null || Scheme.Children.IsEmpty)
			{
				throw new InvalidOperationException("Scheme must be defined before roots can be set");
			}
			foreach (var directory in roots)
			{
				// Building a node builds its whole subtree recursively.
				CreateNode(this, directory).IsNodeExpanded = true;
			}
			CreateBindingSource();
		}

		private ResourcesSelectionTreeSelectableDataNode CreateNode(ISelectableDataNode parent, object child)
		{
			var node = new ResourcesSelectionTreeSelectableDataNode(this) { Content = child, Title = Scheme.Titles.TryGet(child), Parent = parent };
			_unknownObjects.Remove(child);
			CreateChildNodes(node);
			// A preselected node also has every ancestor expanded so that it is visible.
			if (_preSelectedObjects.Contains(GetSourceObject(child)))
			{
				node.Select(selectParents: true, deselectOtherNodes: false, ignoreSingleSelectionMode: true);
				ExpandParents(node);
			}
			return node;
		}

		private void CreateChildNodes(ResourcesSelectionTreeSelectableDataNode parent)
		{
			foreach (var child in Scheme.Children.GetChildren(parent.Content))
			{
				CreateNode(parent, child);
			}
		}

		private void CreateBindingSource()
		{
			var definition = MultiSourceBindingSource.CreateConfiguration();
			// The root level comes first, then each node's Children, recursively.
			definition.AddCollection<ISelectableDataNode>(x => Children)
				.AddCollection<ISelectableDataNode>(x => x.Children, true);
			definition.AutoRank();
			_bindingSource = new MultiSourceBindingSource(definition);
		}

		private static object GetSourceObject(object child)
		{
			if (child is VisualGroupWrapper wrapper)
			{
				child = wrapper.SourceVisualGroup;
			}
			return child;
		}

		private static void ResetChildrenSelectionRecursive(ISelectableDataNode node)
		{
			foreach (var child in node.Children)
			{
				child.IsSelected = false;
				ResetChildrenSelectionRecursive(child);
			}
		}

		private static void ExpandParents(ISelectableDataNode node)
		{
			var parent = node;
			while ((parent = parent.Parent) != null)
			{
				// Walks up until Parent is null and expands only the ancestors that are data node
				// items.
				if (parent is IDataNodeItem p)
				{
					p.IsNodeExpanded = true;
				}
			}
		}

		private void GetSelectedChildrenRecursive(ISelectableDataNode node, HashSet<object> selection)
		{
			foreach (var child in node.Children)
			{
				// A selected node contributes its content and its subtree is skipped, so a fully
				// selected group yields the group rather than its members.
				if (child.IsSelected)
				{
					// Example: with IgnoreRootSelection set, a selected server root adds nothing,
					// not even its channels.
					if (IgnoreRootSelection && child.Parent == this)
					{
						// Ignore.
					}
					else
					{
						selection.Add(child.Content);
					}
				}
				else
				{
					GetSelectedChildrenRecursive(child, selection);
				}
			}
		}
	}
}
