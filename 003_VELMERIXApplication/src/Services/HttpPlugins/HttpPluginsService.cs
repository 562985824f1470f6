/*
 * Mirrors the filtered web pages and visual groups of every known server into the primary frame's
 * foregrounds. For each server reported by the resources service, a ServerData installs a
 * ForegroundWebPagesResourceFilter on that server and forwards the filter's child additions and
 * removals to OnItemAdded and OnItemRemoved. Those handlers build or dispose one foreground view
 * model per resource. Each foreground is tracked in a dictionary keyed by the resource and is
 * added to or removed from the window service's foregrounds. OnDomainInitialized must run before
 * any of this, because it resolves the window service that the handlers use.
 */
using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.HttpPlugins.Views;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using System.Collections.Generic;



namespace VELMERIX.Application.Services.HttpPlugins
{
	public class HttpPluginsService : PersistentDomainService
	{
		/// <summary>
		/// Per-server wiring: owns the filter and the change handler, and undoes both when
		/// disposed.
		/// </summary>
		private class ServerData : IDisposable
		{
			private readonly HttpPluginsService _owner;
			private readonly Server _server;
			private readonly ForegroundWebPagesResourceFilter _filter;
			private readonly CollectionChangedHandler _collectionChangedHandler = new CollectionChangedHandler();

			public ServerData(HttpPluginsService owner, Server server)
			{
				_owner = owner;
				_server = server;

				_filter = new ForegroundWebPagesResourceFilter(_server);
				_collectionChangedHandler.ItemAdded += _owner.OnItemAdded;
				_collectionChangedHandler.ItemRemoved += _owner.OnItemRemoved;
				// Subscribes before Init and before the filter is registered on the server, so
				// items reported during those steps already reach the owner's handlers.
				_collectionChangedHandler.Init(_filter.Children);

				_server.AddUpdateResourceFilter(_filter, new[] { CentralServer.ResourceType.ClientWebPage }, true);
			}

			/// <summary>
			/// Undoes the constructor: the filter is unregistered first so the server stops
			/// updating it, then the owner's handlers are detached before the handler itself is
			/// disposed.
			/// </summary>
			public void Dispose()
			{
				_server.RemoveUpdateResourceFilter(_filter);
				_collectionChangedHandler.ItemAdded -= _owner.OnItemAdded;
				_collectionChangedHandler.ItemRemoved -= _owner.OnItemRemoved;
				_collectionChangedHandler.Dispose();
			}
		}


		/// <summary>
		/// One entry per server; a duplicate add or the removal of an unknown server throws
		/// InvalidOperationException.
		/// </summary>
		private readonly Dictionary<Server, ServerData> _serverDataCollection = new Dictionary<Server, ServerData>();
		/// <summary>
		/// Keyed by the foreground's Resource at the moment it was added: the group for a group
		/// foreground, the page for a page foreground.
		/// </summary>
		private readonly Dictionary<IResource, ForegroundViewModel> _foregrounds = new Dictionary<IResource, ForegroundViewModel>();

		private WindowService _windowService;
		
		/// <summary>
		/// Resolved on first use by GetWindowServiceForegrounds and then reused for the service's
		/// lifetime.
		/// </summary>
		private ForegroundsViewModel _windowServiceForegrounds;


		public override void OnDomainInitialized()
		{
			base.OnDomainInitialized();

			_windowService = CurrentDomain.ResolveService<WindowService>();

			ResourcesService resources = CurrentDomain.ResolveService<ResourcesService>();
			resources.ServerAdded += OnServerAdded;
			resources.ServerRemoved += OnServerRemoved;

			// Servers that already exist are registered here; later ones arrive through
			// ServerAdded.
			foreach (Server server in resources.Servers)
				AddServer(server);
		}


		private void AddServer(Server server)
		{
			if (_serverDataCollection.ContainsKey(server))
				throw new InvalidOperationException();

			_serverDataCollection[server] = new ServerData(this, server);
		}

		private void RemoveServer(Server server)
		{
			ServerData serverData = _serverDataCollection.TryGetAndRemove(server);
			if (serverData == null)
				throw new InvalidOperationException();

			serverData.Dispose();
		}

		private void OnServerAdded(object sender, ServerEventArgs e)
		{
			AddServer(e.Server);
		}

		private void OnServerRemoved(object sender, ServerEventArgs e)
		{
			RemoveServer(e.Server);
		}


		private ForegroundsViewModel GetWindowServiceForegrounds()
		{
			return _windowServiceForegrounds ?? (_windowServiceForegrounds = _windowService.GetPrimaryFrameForegrounds());
		}

		private void AddForeground(ForegroundViewModel foreground)
		{
			if (foreground == null)
				throw new ArgumentNullException();

			IResource resource = foreground.Resource;
			if (resource == null)
				throw new ArgumentException();

			if (_foregrounds.ContainsKey(resource))
				throw new InvalidOperationException();

			// The window is updated before the dictionary, so if that call throws, the resource is
			// not recorded as having a foreground.
			GetWindowServiceForegrounds().AddForeground(foreground);

			_foregrounds[resource] = foreground;
		}

		private void RemoveForeground(IResource resource)
		{
			ForegroundViewModel foreground = _foregrounds.TryGetAndRemove(resource);
			if (foreground == null)
				throw new InvalidOperationException();

			GetWindowServiceForegrounds().RemoveForeground(foreground);

			// The foreground's lifetime ends here, after it has left the window's foreground list.
			foreground.Dispose();
		}


		private void OnItemAdded(object sender, CollectionChangedHandlerEventArgs<object> e)
		{
			ForegroundsViewModel manager = GetWindowServiceForegrounds();

			ForegroundViewModel foreground = null;

			// Groups are tested first; a group foreground keeps the group as its Resource, which
			// is the key that OnItemRemoved later passes in.
			var group = e.Item as VisualGroup;
			if (group != null)
			{
				foreground = new HttpPluginGroupForegroundViewModel(manager, group);
			}
			else
			{
				var page = e.Item as ClientWebPage;
				if (page != null)
				{
					foreground = new HttpPluginForegroundViewModel(manager)
					{
						Page = page
					};
				}
			}

			// An item that is neither a VisualGroup nor a ClientWebPage leaves foreground null,
			// which AddForeground rejects with ArgumentNullException.
			AddForeground(foreground);
		}

		private void OnItemRemoved(object sender, CollectionChangedHandlerEventArgs<object> e)
		{
			RemoveForeground((IResource)e.Item);
		}
	}
}
