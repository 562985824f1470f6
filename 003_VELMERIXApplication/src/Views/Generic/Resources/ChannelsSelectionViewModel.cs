/*
 * Gives the selection tree the connected servers as roots and their channel groups as children,
 * and keeps the selected resources in step with what the servers report. A nested handler watches
 * the selection collection. Resources with a real type are hooked for removal, and entries whose
 * Type is None are filed by server and identifier. A server update swaps each filed entry it can
 * now find for the found resource, and a removal swaps a resource for a new Resource entry. Each
 * swap edits the collection, whose change event then updates the handler's own maps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Generic.Resources
{
	public class ChannelsSelectionViewModel : ResourcesSelectionViewModel
	{

		public ChannelsSelectionViewModel()
		{

			Scheme.Titles.Add<IResource>(x => x.Title);
			Scheme.Children.Add<Server>(x => x.RootChannelsVisualGroup.Children);
			Scheme.Children.Add<VisualGroup>(x => x.Children);

			// The handler is not stored anywhere. It stays reachable through its subscription to
			// the collection's change event.
			new MissingResourcesHandler(SelectedResources);
		}

		protected override IEnumerable GetRoots()
		{
			return Domains.CurrentDomain.ResolveService<ResourcesService>().ConnectedServers;
		}

		private class MissingResourcesHandler
		{

			private readonly BindingCollection<object> _source;
			/// <summary>
			/// Entries whose Type is None, keyed by server identifier and then by resource
			/// identifier. An inner map is dropped once it is empty.
			/// </summary>
			private readonly Dictionary<Guid, Dictionary<int, IResource>> _missingResources = new Dictionary<Guid, Dictionary<int, IResource>>();
			private readonly HashSet<IResource> _resources = new HashSet<IResource>();

			public MissingResourcesHandler(BindingCollection<object> source)
			{
				_source = source;
				_source.CollectionChanged += OnSourceCollectionChanged;

				// A weak subscription, so the service does not keep the handler alive.
				WeakEventManager<ResourcesService, ServerResourceUpdatedEventArgs>.AddHandler(Domains.CurrentDomain.ResolveService<ResourcesService>(), nameof(ResourcesService.ResourcesUpdated), OnResourcesUpdated);
			}

			private void AddMissingResource(IResource resource)
			{
				var missingChannels = _missingResources.GetOrCreate(resource.ServerIdentifier);
				// A second entry with the same server and identifier fails the assertion and then
				// replaces the first.
				Trace.Assert(!missingChannels.ContainsKey(resource.Identifier));
				missingChannels[resource.Identifier] = resource;
			}

			private bool RemoveMissingResource(IResource resource)
			{

				var missingChannels = _missingResources.TryGetOrNull(resource.ServerIdentifier);
				if (missingChannels == null)
				{
					return false;
				}


				if (!missingChannels.Remove(resource.Identifier))
				{
					return false;
				}

				if (missingChannels.Count == 0)
				{
					_missingResources.Remove(resource.ServerIdentifier);
				}

				return true;
			}

			private void ProcessAdded(IEnumerable<IResource> added)
			{
				foreach (var resource in added)
				{
					if (resource.Type != CentralServer.ResourceType.None)
					{
						WeakEventManager<IResource, EventArgs>.AddHandler(resource, nameof(IResource.Removed), OnResourceRemoved);
						_resources.Add(resource);
					}
					else
					{
						AddMissingResource(resource);
					}
				}
			}

			private void ProcessRemoved(IEnumerable<IResource> removed)
			{
				foreach (var resource in removed)
				{
					if (resource.Type != CentralServer.ResourceType.None)
					{
						WeakEventManager<IResource, EventArgs>.RemoveHandler(resource, nameof(IResource.Removed), OnResourceRemoved);
						_resources.Remove(resource);
					}
					else
					{
						Trace.Assert(RemoveMissingResource(resource));
					}
				}
			}

			private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						ProcessAdded(e.NewItems.Cast<IResource>());
						break;
					case NotifyCollectionChangedAction.Remove:
						ProcessRemoved(e.OldItems.Cast<IResource>());
						break;
					case NotifyCollectionChangedAction.Reset:
						// A copy is passed because ProcessRemoved removes from _resources. Entries
						// with Type None carry no handler, so they are cleared rather than
						// unhooked before the current contents are filed again.
						ProcessRemoved(_resources.ToList());
						_missingResources.Clear();
						_resources.Clear();
						ProcessAdded(_source.Cast<IResource>());
						break;
					case NotifyCollectionChangedAction.Replace:
						ProcessRemoved(e.OldItems.Cast<IResource>());
						ProcessAdded(e.NewItems.Cast<IResource>());
						break;
					case NotifyCollectionChangedAction.Move:
						break;
				}
			}

			private void OnResourcesUpdated(object sender, ServerResourceUpdatedEventArgs e)
			{

				var missingChannels = _missingResources.TryGetOrNull(e.Server.Identifier);
				if (missingChannels == null)
				{
					return;
				}

				// Iterates a copy because removing from _source re-enters ProcessRemoved, which
				// deletes from missingChannels during the loop.
				foreach (var resource in missingChannels.Values.ToList())
				{
					// Example: an entry for identifier 7 on server S is replaced by the resource
					// that S's update finds for 7, and ProcessAdded then files that resource by
					// its type.
					var c = e.Server.FindResource(resource.Identifier);
					if (c != null)
					{
						_source.Remove(resource);
						_source.Add(c);
					}
				}
			}

			private void OnResourceRemoved(object sender, EventArgs e)
			{
				var channel = (IResource) sender;
				if (channel.Type == CentralServer.ResourceType.None)
				{
					// Only resources with a real type get this handler.
					Trace.Assert(false);
					return;
				}

				_source.Remove(channel);
				// The selection keeps an entry for the same server and identifier instead of
				// losing it.
				_source.Add(new Resource(channel.Server) { Identifier = channel.Identifier });
			}
		}
	}
}
