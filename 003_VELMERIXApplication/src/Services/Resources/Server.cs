using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// One of the user's server connections: the connection settings that the resources service
	/// saves (a <see cref="ResourcesServicePersistentDataContract.ServerDataContract"/>), and, while
	/// connected, the server's resources as the client classes of this namespace.
	/// </summary>
	public partial class Server : NotifyPropertyChanged
	{
		public const string ShuffleResourcesPropertyName = nameof(ShuffleResources);

		private readonly ResourcesServicePersistentDataContract.ServerDataContract _data;
		private readonly Dictionary<int, Resource> _resources = new Dictionary<int, Resource>();
		private readonly Dictionary<int, HashSet<int>> _children = new Dictionary<int, HashSet<int>>();
		private readonly Dictionary<int, Quanelin.DomainResources.QuickAccessItem> _quickAccessItems = new Dictionary<int, Quanelin.DomainResources.QuickAccessItem>();
		private readonly List<UpdateResourceFilterEntry> _updateResourceFilters = new List<UpdateResourceFilterEntry>();
		private string _password = string.Empty;
		private bool _isConnected;
		private bool _isConnectionLimited;

		internal Server(ResourcesServicePersistentDataContract.ServerDataContract data, string password)
		{
			_data = data;
			_password = password ?? string.Empty;
			Channels = new BindingCollection<Channel>();
			VideoWalls = new BindingCollection<VideoWall>();
			LayoutTemplates = new BindingCollection<object>();
			UserButtons = new BindingCollection<UserButton>();
			OrphanArchiveTracks = new ArchiveTrackCollection();
			RootChannelsVisualGroup = new VisualGroup(this, Title, VisualGroupType.Default);
			RootPlaybackChannelsVisualGroup = new VisualGroup(this, Title, VisualGroupType.Default);
			RootLayoutsVisualGroup = new VisualGroup(this, Title, VisualGroupType.Layouts);
			RootUserButtonsVisualGroup = new VisualGroup(this, Title, VisualGroupType.Default);
			RootMapsVisualGroup = new VisualGroup(this, Title, VisualGroupType.Default);
			Maps = new BindingCollection<Resource>();
			OsdWatermark = new ServerOsdWatermark();
		}

		/// <summary>
		/// Raised when the server is removed from the user's connections.
		/// </summary>
		public event EventHandler Removed;

		/// <summary>
		/// The identifier of the server itself, known once it was connected; empty before. The
		/// resources of the server name it as their ServerIdentifier.
		/// </summary>
		public Guid Identifier
		{
			get => _data.Identifier;
			internal set
			{
				if (_data.Identifier != value)
				{
					_data.Identifier = value;
					RaisePropertyChanged(nameof(Identifier));
					DataChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public Guid PersistentIdentifier => Identifier;

		public Guid ServerIdentifier => Identifier;

		public string Title
		{
			get => _data.Title;
			set => SetData(ref _data.Title, value ?? string.Empty);
		}

		public string Host
		{
			get => _data.Host;
			set => SetData(ref _data.Host, value ?? string.Empty);
		}

		public int Port
		{
			get => _data.Port;
			set => SetData(ref _data.Port, value);
		}

		public string User
		{
			get => _data.User;
			set => SetData(ref _data.User, value ?? string.Empty);
		}

		public string Password
		{
			get => _password;
			set => SetData(ref _password, value ?? string.Empty);
		}

		public bool RememberPassword
		{
			get => _data.RememberPassword;
			set => SetData(ref _data.RememberPassword, value);
		}

		public bool Multicast
		{
			get => _data.Multicast;
			set => SetData(ref _data.Multicast, value);
		}

		public bool ShuffleResources
		{
			get => _data.ShuffleResources;
			set => SetData(ref _data.ShuffleResources, value);
		}

		/// <summary>
		/// Whether the user wants the server connected; the resources service connects it while
		/// this is set and disconnects it when it is cleared.
		/// </summary>
		public bool Connect
		{
			get => _data.Connect;
			set
			{
				if (SetData(ref _data.Connect, value))
				{
					ConnectChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// How the connection opens its host: None for a server, else local files or an archive.
		/// </summary>
		public Quanelin.DomainConnectionFlags ConnectionFlags { get; internal set; }

		public bool IsConnected
		{
			get => _isConnected;
			internal set => SetProperty(ref _isConnected, value);
		}

		public bool IsConnectionLimited
		{
			get => _isConnectionLimited;
			internal set => SetProperty(ref _isConnectionLimited, value);
		}

		public BindingCollection<Channel> Channels { get; private set; }

		public IEnumerable<Layout> Layouts => _resources.Values.OfType<Layout>();

		public BindingCollection<VideoWall> VideoWalls { get; private set; }

		public Dictionary<int, ExternalServiceGroup> ExternalServiceGroups => _resources.Values.OfType<ExternalServiceGroup>().ToDictionary(x => x.Identifier);

		public BindingCollection<object> LayoutTemplates { get; private set; }

		public BindingCollection<UserButton> UserButtons { get; private set; }

		public ArchiveTrackCollection OrphanArchiveTracks { get; private set; }

		public VisualGroup RootChannelsVisualGroup { get; private set; }

		public VisualGroup RootPlaybackChannelsVisualGroup { get; private set; }

		public VisualGroup RootLayoutsVisualGroup { get; private set; }

		public VisualGroup RootUserButtonsVisualGroup { get; private set; }

		/// <summary>
		/// The server's maps; the domain's resource changes carry none, so these stay empty.
		/// </summary>
		public VisualGroup RootMapsVisualGroup { get; private set; }

		public BindingCollection<Resource> Maps { get; private set; }

		public ServerOsdWatermark OsdWatermark { get; private set; }

		/// <summary>
		/// The licence the server sent on connection: trial or subscription, and when it expires
		/// (null: it sent none that does).
		/// </summary>
		public ServerLicenseType LicenseType { get; private set; }

		public DateTime? LicenseExpirationDate { get; private set; }

		internal event EventHandler ConnectChanged;

		/// <summary>
		/// The saved form of the connection, with the password as the user chose to keep it.
		/// </summary>
		internal ResourcesServicePersistentDataContract.ServerDataContract Data => _data;

		internal IEnumerable<Resource> Resources => _resources.Values;

		public Resource FindResource(int identifier)
		{
			return _resources.TryGetValue(identifier, out var resource) ? resource : null;
		}

		/// <summary>
		/// The resources the server's quick-access entries give the text as number to.
		/// </summary>
		internal IEnumerable<Resource> FindQuickAccessResources(string quickAccessId)
		{
			return _quickAccessItems.Values.Where(x => x.QuickAccessId == quickAccessId).Select(x => FindResource(x.ResourceId)).Where(x => x != null);
		}

		public IEnumerable<Resource> FindResources(IEnumerable<int> identifiers)
		{
			return identifiers.Select(FindResource).Where(x => x != null);
		}

		public TResource FindResource<TResource>(int identifier) where TResource : Resource
		{
			return FindResource(identifier) as TResource;
		}

		public Channel FindChannel(int identifier)
		{
			return FindResource(identifier) as Channel;
		}

		public VideoWall FindVideoWall(int identifier)
		{
			return FindResource(identifier) as VideoWall;
		}

		/// <summary>
		/// Hands the filter every resource of the given types that the server has now (when
		/// <paramref name="initialize"/> is set) and every later change of them.
		/// </summary>
		public void AddUpdateResourceFilter(IUpdateResourceFilter filter, ResourceType[] types, bool initialize)
		{
			var entry = new UpdateResourceFilterEntry(filter, types);
			_updateResourceFilters.Add(entry);
			if (!initialize)
			{
				return;
			}

			filter.BeginUpdate();
			foreach (var resource in _resources.Values.Where(x => entry.Accepts(x)))
			{
				filter.AddResource(resource);
			}
			foreach (var relation in _children)
			{
				foreach (int child in relation.Value)
				{
					filter.AddRelation(relation.Key, child);
				}
			}
			filter.EndUpdate();
		}

		public void RemoveUpdateResourceFilter(IUpdateResourceFilter filter)
		{
			_updateResourceFilters.RemoveAll(x => x.Filter == filter);
		}

		internal IEnumerable<Resource> GetChildren(int parent)
		{
			if (!_children.TryGetValue(parent, out var children))
			{
				return Enumerable.Empty<Resource>();
			}
			return children.Select(FindResource).Where(x => x != null);
		}

		internal void OnRemoved()
		{
			Removed?.Invoke(this, EventArgs.Empty);
		}

		public override string ToString()
		{
			return Title;
		}

		private bool SetData<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			RaisePropertyChanged(propertyName);
			DataChanged?.Invoke(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Raised when a saved setting of the connection changed.
		/// </summary>
		internal event EventHandler DataChanged;

		private class UpdateResourceFilterEntry
		{
			private readonly ResourceType[] _types;

			public UpdateResourceFilterEntry(IUpdateResourceFilter filter, ResourceType[] types)
			{
				Filter = filter;
				_types = types;
			}

			public IUpdateResourceFilter Filter { get; }

			public bool Accepts(IResource resource)
			{
				return _types == null || _types.Contains(resource.Type);
			}
		}
	}
}
