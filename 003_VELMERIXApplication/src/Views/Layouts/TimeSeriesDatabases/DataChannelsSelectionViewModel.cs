/*
 * Lets the user pick data channels from a tree rooted at one DataProvider and flattens the picked
 * items into channels. The constructor tells the base selection scheme how to title nodes and find
 * their children. It then attaches a handler that watches SelectedResources and removes any
 * resource that raises its Removed event. GetSelection walks the selected providers, groups and
 * channels recursively and collects each Channel once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using CentralServer;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.Resources;
using VELMERIX.Common;
using IResource = VELMERIX.Application.Services.Resources.IResource;
using VisualGroup = VELMERIX.Application.Services.Resources.VisualGroup;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class DataChannelsSelectionViewModel : ResourcesSelectionViewModel
	{
		private readonly DataProvider _provider;

		public DataChannelsSelectionViewModel(DataProvider provider)
		{
			Scheme.Titles.Add<IResource>(x => x.Title);
			Scheme.Titles.Add<DataProvider>(x => x.Title);

			Scheme.Children.Add<DataProvider>(x => x.RootResourcesVisualGroup.Children);
			Scheme.Children.Add<VisualGroup>(x => x.Children);

			IgnoreRootSelection = true;

			_provider = provider;

			// The handler is not stored in a field; it stays reachable because the collection's
			// CollectionChanged event references it.
			new RemovedResourcesHandler(SelectedResources);
		}

		public ICollection<Channel> GetSelection()
		{
			var selection = new HashSet<Channel>();
			GetSelection(selection, SelectedResources);
			return selection.ToList();
		}

		private class RemovedResourcesHandler
		{
			private readonly BindingCollection<object> _source;
			/// <summary>
			/// Mirrors the subscribed items so that a Reset, which carries no old items, can still
			/// unsubscribe them.
			/// </summary>
			private readonly HashSet<IResource> _resources = new HashSet<IResource>();

			public RemovedResourcesHandler(BindingCollection<object> source)
			{
				_source = source;
				_source.CollectionChanged += OnSourceCollectionChanged;
			}

			private void OnResourceRemoved(object sender, EventArgs e)
			{
				_source.Remove(sender);
			}

			private void ProcessAdded(IEnumerable<IResource> added)
			{
				foreach (var resource in added)
				{
					// Resources whose Type is None are neither subscribed nor tracked.
					if (resource.Type != ResourceType.None)
					{
						// WeakEventManager holds this handler weakly, so the resource's Removed
						// event does not keep it alive.
						WeakEventManager<IResource, EventArgs>.AddHandler(resource, "Removed", OnResourceRemoved);
						_resources.Add(resource);
					}
				}
			}

			private void ProcessRemoved(IEnumerable<IResource> removed)
			{
				foreach (var resource in removed)
				{
					if (resource.Type != ResourceType.None)
					{
						WeakEventManager<IResource, EventArgs>.RemoveHandler(resource, "Removed", OnResourceRemoved);
						_resources.Remove(resource);
					}
				}
			}

			private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				// Replace and Move actions are not handled.
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						ProcessAdded(e.NewItems.OfType<IResource>());
						break;
					case NotifyCollectionChangedAction.Remove:
						ProcessRemoved(e.OldItems.OfType<IResource>());
						break;
					case NotifyCollectionChangedAction.Reset:
						ProcessRemoved(_resources.ToList());
						_resources.Clear();
						ProcessAdded(_source.OfType<IResource>());
						break;
				}
			}
		}

		protected override IEnumerable GetRoots()
		{
			return new object[] { _provider };
		}

		/// <summary>
		/// Recurses through provider Resources and group Children and skips other object types; the
		/// HashSet keeps a channel reached by several paths only once.
		/// </summary>
		private void GetSelection(HashSet<Channel> selection, IEnumerable selectedObjects)
		{
			foreach (var selectedObject in selectedObjects)
			{
				switch (selectedObject)
				{
					case DataProvider provider:
						GetSelection(selection, provider.Resources);
						break;
					case VisualGroup group:
						GetSelection(selection, group.Children);
						break;
					case Channel channel:
						selection.Add(channel);
						break;
				}
			}
		}
	}
}
