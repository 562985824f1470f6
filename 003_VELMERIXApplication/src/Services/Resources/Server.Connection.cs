/*
 * Connects the server through a Quanelin.Domain and turns the domain's callbacks into changes to
 * the server's client-side resources. Open creates the domain and registers this server as its
 * status handler. Each callback is moved onto the dispatcher captured in Open, updates connection
 * state, licence or resources there, and reports to the ResourcesService. UpdateResources applies
 * one update batch in a fixed order: resources by type, quick-access items, relations, then
 * archive tracks, all between BeginUpdate and EndUpdate on the update filters. Close, or a
 * disconnect callback, runs OnConnectionLost, which removes every resource and clears the
 * per-connection state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using CentralServer;
using Quanelin;
using Quanelin.DomainResources;
using Quanelin.Helpers;
using VELMERIX.Application.Domains;
using VELMERIX.Common;
using Action = System.Action;
using Relation = Quanelin.DomainResources.Relation;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The server's connection: a Quanelin.Domain connected with the saved settings, whose status
	/// and resource changes this server takes (on the thread that opened it) and hands on to the
	/// resources service.
	/// </summary>
	public partial class Server : IManagedDomainStatusHandler
	{
		/// <summary>
		/// Set by Open; callbacks report connects, disconnects, updates and messages through it,
		/// and OnConnectionLost reaches its notification dispatcher.
		/// </summary>
		private ResourcesService _service;
		/// <summary>
		/// Dispatcher of the thread that called Open; Invoke moves status callbacks onto it.
		/// </summary>
		private Dispatcher _dispatcher;

		/// <summary>
		/// The connection while the server is opened; null before and after.
		/// </summary>
		public Quanelin.Domain Domain { get; private set; }

		internal void Open(ResourcesService service)
		{
			// A second Open while connected does nothing and keeps the first connection's
			// dispatcher, cookie and domain.
			if (Domain != null)
			{
				return;
			}

			_service = service;
			_dispatcher = Dispatcher.CurrentDispatcher;
			// Each connection takes a new cookie, and OnConnectionLost removes this connection's
			// notifications from the dispatcher by it.
			_connectionCookie = ++_connectionCookies;
			Domain = new Quanelin.Domain();
			// The handler is added before Connect is called, so a callback raised while connecting
			// already finds this server.
			Domain.AddStatusHandler(this);
			Domain.Connect(Host, User, Password, Multicast, _data.MirroringServerConnectionString, RememberPassword, Identifier, _data.RecordingServerHosts, null);
		}

		internal void Close()
		{
			if (Domain == null)
			{
				return;
			}

			// Domain is cleared first, so bookmark updates fail at once, and the handler is
			// removed before disposing. OnConnectionLost then runs directly on the caller's
			// thread.
			Quanelin.Domain domain = Domain;
			Domain = null;
			domain.RemoveStatusHandler(this);
			domain.Dispose();
			OnConnectionLost();
		}

		private void Invoke(Action action)
		{
			// On the dispatcher's thread the action runs at once; elsewhere it is queued with
			// BeginInvoke, so the domain's thread never waits for it.
			if (_dispatcher.CheckAccess())
			{
				action();
			}
			else
			{
				_dispatcher.BeginInvoke(action);
			}
		}

		void IManagedDomainStatusHandler.OnConnected(DomainStatusConnectingEventArgs args)
		{
			Invoke(() =>
			{
				// When the central server reports no identifier or an empty guid, the saved
				// identifier is kept.
				if (args.CentralServer != null && args.CentralServer.ServerGuid != Guid.Empty)
				{
					Identifier = args.CentralServer.ServerGuid;
				}
				IsConnected = true;
				_service.OnServerConnected(this);
			});
		}

		void IManagedDomainStatusHandler.OnDisconnected(DomainStatusDisconnectingEventArgs args)
		{
			Invoke(() =>
			{
				// A failure is only notified while IsConnected is still false, that is, when a
				// connect attempt failed. The loss of a connection that had come up is reported
				// through OnServerDisconnected instead.
				if (!IsConnected && CSException.Failed(args.ErrorCode))
				{
					CurrentDomain.Domain?.Notify(SeverityLevel.High, Properties.Resources.STR_Server_OnDisconnected_Failed_Format, this, CSException.GetErrorMessage(args.ErrorCode));
				}
				OnConnectionLost();
			});
		}

		void IManagedDomainStatusHandler.OnDomainResourcesChanged(DomainResourceUpdatingEventArgs args)
		{
			Invoke(() => UpdateResources(args));
		}

		void IManagedDomainStatusHandler.OnUpgradeOffered(ClientUpgradeOfferingEventArgs args)
		{
			Invoke(() => _service.OnUpgradeOffered(args.UpgradeData));
		}

		/// <summary>
		/// Keeps the server's licence; an expired one is notified as critical.
		/// </summary>
		void IManagedDomainStatusHandler.OnLicenseInfo(LicenseInfoEventArgs args)
		{
			Invoke(() =>
			{
				LicenseType = args.LicenseInfo.IsSubscriptionEnabled ? ServerLicenseType.Subscription : ServerLicenseType.Trial;
				LicenseExpirationDate = args.LicenseInfo.ExpirationDate;
				// Compared with local time; for example, an expiration date of yesterday gives a
				// critical notification with the trial or subscription text, depending on
				// LicenseType.
				if (LicenseExpirationDate < DateTime.Now)
				{
					CurrentDomain.Domain?.Notify(SeverityLevel.Critical, LicenseType == ServerLicenseType.Trial ? Properties.Resources.STR_Server_LicenseExpired_Trial_Critical : Properties.Resources.STR_Server_LicenseExpired_Subscription_Critical, this);
				}
			});
		}

		/// <summary>
		/// Taken after the request that caused it returns, as from the server: a screen's view model
		/// marks what it sent pending once sent.
		/// </summary>
		void IManagedDomainStatusHandler.OnVideoWallCommand(VideoWallCommand command)
		{
			// Unlike Invoke, this is queued even when already on the dispatcher's thread.
			_dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => OnVideoWallCommand(command)));
		}

		void IManagedDomainStatusHandler.OnExternalServiceEvent(Quanelin.DomainResources.ExternalServiceEvent command)
		{
		}

		void IManagedDomainStatusHandler.OnExternalServiceSearchResult(ExternalServiceSearchResult command)
		{
		}

		void IManagedDomainStatusHandler.OnShowMessageCommand(ShowMessageCommand command)
		{
			Invoke(() => _service.OnShowMessageCommand(this, command));
		}

		void IManagedDomainStatusHandler.OnAlertBookmarksUpdate(AlertBookmarksUpdatingEventArgs args)
		{
			Invoke(() => NotifyAlertBookmarks(args.UpdatedBookmarks));
		}

		/// <summary>
		/// The connection ended or was closed: the server's resources go with it.
		/// </summary>
		private void OnConnectionLost()
		{
			// Captured before clearing, so OnServerDisconnected is raised only when the connection
			// had come up. Closing after a failed connect raises nothing.
			bool wasConnected = IsConnected;
			IsConnected = false;
			// Iterates over a copy, because RemoveResource removes entries from _resources.
			foreach (var resource in _resources.Values.ToList())
			{
				RemoveResource(resource.Identifier);
			}
			_children.Clear();
			OrphanArchiveTracks.Clear();
			_service.NotificationDispatcher.RemoveServer(_connectionCookie);
			_quickAccessItems.Clear();
			ClearDataProviders();
			_controlPanelItems.Clear();
			OsdWatermark.Clear();
			if (wasConnected)
			{
				_service.OnServerDisconnected(this);
			}
		}

		private void UpdateResources(DomainResourceUpdatingEventArgs args)
		{
			if (args.Features != null)
			{
				Features = args.Features.Value;
			}
			if (args.SeverityColorDictionary != null)
			{
				_severityColors = args.SeverityColorDictionary;
			}
			// The identifiers held before this batch, handed to NotifyRelations together with the
			// update.
			var known = new HashSet<int>(_resources.Keys);
			// Every filter gets BeginUpdate before the first change and EndUpdate after the last,
			// so it sees the whole batch as one update.
			foreach (var entry in _updateResourceFilters)
			{
				entry.Filter.BeginUpdate();
			}

			// Resources come before relations and tracks, so a parent, child or channel added in
			// this same batch is found by FindResource and FindChannel below.
			Update(args.Channels, _ => new Channel(this), Channels);
			Update(args.Layouts, _ => new Layout(this), null);
			Update(args.VideoWalls, _ => new VideoWall(this), VideoWalls);
			Update(args.ExternalServiceGroups, _ => new ExternalServiceGroup(this), null);
			Update(args.ExternalServices, _ => new ExternalService(this), null);
			Update(args.ControlPanels, _ => new ControlPanel(this), null);
			Update(args.Resources, x => x.Type == ResourceType.VisualGroup ? new VisualGroup(this, x.Title, VisualGroupType.Default) : new Resource(this), null);
			Update(args.ClientUnits, x => x.UnitType == ClientUnitType.WebPage ? new ClientWebPage(this) : new Resource(this), null);
			if (args.QuickAccessItems != null)
			{
				foreach (var item in args.QuickAccessItems.Changed)
				{
					_quickAccessItems[item.Id] = item;
				}
				foreach (int identifier in args.QuickAccessItems.Removed)
				{
					_quickAccessItems.Remove(identifier);
				}
			}

			OsdWatermark.Update(args.OsdWatermarks);
			UpdateDataProviders(args);
			UpdateControlPanels(args);

			// Null relation lists count as empty. Removals run before additions, so a relation
			// that is removed and re-added in one batch ends up present.
			foreach (var relation in args.RemovedResourceRelations ?? new List<Relation>())
			{
				// _children records the relations, so the group and the filters only hear about a
				// relation that was actually held. A duplicate add or an unknown remove changes
				// nothing.
				if (_children.TryGetValue(relation.ParentId, out var children) && children.Remove(relation.ChildId))
				{
					(FindResource(relation.ParentId) as VisualGroup)?.Children.Remove(FindResource(relation.ChildId));
					ForEachFilter(FindResource(relation.ChildId), filter => filter.RemoveRelation(relation.ParentId, relation.ChildId));
				}
			}
			foreach (var relation in args.AddedResourceRelations ?? new List<Relation>())
			{
				if (!_children.TryGetValue(relation.ParentId, out var children))
				{
					_children[relation.ParentId] = children = new HashSet<int>();
				}
				if (children.Add(relation.ChildId))
				{
					(FindResource(relation.ParentId) as VisualGroup)?.Children.Add(FindResource(relation.ChildId));
					ForEachFilter(FindResource(relation.ChildId), filter => filter.AddRelation(relation.ParentId, relation.ChildId));
				}
			}

			NotifyRelations(known, args);

			// Removed tracks go before updated ones, and both run after the channels of this batch
			// exist.
			foreach (var track in args.RemovedArchiveTracks ?? new List<Quanelin.DomainResources.ArchiveTrack>())
			{
				RemoveArchiveTrack(track.Identifier);
			}
			foreach (var track in args.UpdatedArchiveTracks ?? new List<Quanelin.DomainResources.ArchiveTrack>())
			{
				UpdateArchiveTrack(track);
			}

			foreach (var entry in _updateResourceFilters)
			{
				entry.Filter.EndUpdate();
			}

			_service.OnResourcesUpdated(this);
		}

		/// <summary>
		/// Creates a client resource for each added domain resource, updates the known ones and
		/// removes those gone; the update filters of their types hear each change.
		/// </summary>
		private void Update<TDomain, TClient>(ObjectUpdate<TDomain> update, Func<TDomain, TClient> create, ICollection<TClient> collection)
			where TDomain : Quanelin.DomainResources.Resource
			where TClient : Resource
		{
			if (update == null)
			{
				return;
			}

			foreach (var item in update.Changed)
			{
				// A known resource is updated in place only when it has this call's client type.
				if (FindResource(item.Identifier) is TClient resource)
				{
					resource.Update(item);
					ForEachFilter(resource, filter => filter.UpdateResource(resource));
					continue;
				}

				resource = create(item);
				resource.Update(item);
				// Stored under the identifier the resource has after Update.
				_resources[resource.Identifier] = resource;
				collection?.Add(resource);
				// Channels and visual groups go into both the live and the playback root groups,
				// and layouts go into the layouts root group. Other types stay only in _resources
				// and the given collection.
				if (resource is Channel || resource is VisualGroup)
				{
					RootChannelsVisualGroup.Children.Add(resource);
					RootPlaybackChannelsVisualGroup.Children.Add(resource);
				}
				else if (resource is Layout)
				{
					RootLayoutsVisualGroup.Children.Add(resource);
				}
				ForEachFilter(resource, filter => filter.AddResource(resource));
			}

			// Removals run after the changes of the same update.
			foreach (int identifier in update.Removed)
			{
				RemoveResource(identifier);
			}
		}

		/// <summary>
		/// A track goes to its channel's tracks, or to the server's tracks of no channel when the
		/// server has no such channel.
		/// </summary>
		private void UpdateArchiveTrack(Quanelin.DomainResources.ArchiveTrack domainTrack)
		{
			Channel channel = FindChannel(domainTrack.ChannelIdentifier);
			ArchiveTrackCollection tracks = channel?.ArchiveTracks ?? OrphanArchiveTracks;
			ArchiveTrack track = FindArchiveTrack(domainTrack.Identifier);
			// A track whose channel changed is recreated in the new list. For example, an orphan
			// track whose channel arrives in a later batch moves from OrphanArchiveTracks into
			// that channel's tracks.
			if (track != null && track.Channel != channel)
			{
				RemoveArchiveTrack(domainTrack.Identifier);
				track = null;
			}
			if (track == null)
			{
				track = new ArchiveTrack(this) { Channel = channel };
				tracks.Add(track);
			}
			track.Update(domainTrack);
		}

		private void RemoveArchiveTrack(string identifier)
		{
			ArchiveTrack track = FindArchiveTrack(identifier);
			if (track != null)
			{
				(track.Channel?.ArchiveTracks ?? OrphanArchiveTracks).Remove(track);
			}
		}

		private ArchiveTrack FindArchiveTrack(string identifier)
		{
			// A linear search over every channel's tracks and then the orphan tracks.
			return Channels.SelectMany(x => x.ArchiveTracks).Concat(OrphanArchiveTracks).FirstOrDefault(x => x.DomainTrack.Identifier == identifier);
		}

		private void RemoveResource(int identifier)
		{
			if (!_resources.TryGetValue(identifier, out var resource))
			{
				return;
			}

			_resources.Remove(identifier);
			if (resource is Channel channel)
			{
				Channels.Remove(channel);
			}
			if (resource is VideoWall videoWall)
			{
				VideoWalls.Remove(videoWall);
			}
			// Removed from all three root groups whatever its type. The filters hear about the
			// removal before resource.Remove runs.
			RootChannelsVisualGroup.Children.Remove(resource);
			RootPlaybackChannelsVisualGroup.Children.Remove(resource);
			RootLayoutsVisualGroup.Children.Remove(resource);
			ForEachFilter(resource, filter => filter.RemoveResource(resource));
			resource.Remove();
		}

		private void ForEachFilter(Resource resource, Action<IUpdateResourceFilter> action)
		{
			// A null resource, as FindResource returns for an unknown identifier in a relation,
			// reaches no filter. Otherwise only the filters whose entry accepts the resource are
			// called.
			if (resource == null)
			{
				return;
			}
			foreach (var entry in _updateResourceFilters.Where(x => x.Accepts(resource)))
			{
				action(entry.Filter);
			}
		}
	}
}
