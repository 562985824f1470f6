using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Services.Resources.Messages;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Common;
using VELMERIX.Common.Encryption;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The user's server connections and the resources the client has of them. It keeps the
	/// connections in the domain's persistent data (a <see cref="ResourcesServicePersistentDataContract"/>),
	/// connects those the user wants connected, and tells the application about servers that come
	/// and go, connect and disconnect, and about their resources.
	/// </summary>
	public partial class ResourcesService : PersistentDomainService
	{
		/// <summary>
		/// The saved data of the local resources (layouts, sequences, queries) as last loaded;
		/// saved again as it is.
		/// </summary>
		private ResourcesServicePersistentDataContract _localResources = new ResourcesServicePersistentDataContract();
		private bool _isActive;

		/// <summary>
		/// Notifications kept for the lists: each list keeps up to three times its 500 shown
		/// ones pending.
		/// </summary>
		private const int NotificationsCapacity = 1500;

		public ResourcesService()
		{
			Servers = new BindingCollection<Server>();
			NotificationDispatcher = new NotificationDispatcher(NotificationsCapacity);
		}

		public event EventHandler<ServerEventArgs> ServerAdded;

		public event EventHandler<ServerEventArgs> ServerRemoved;

		public event EventHandler<ServerConnectedEventArgs> ServerConnected;

		public event EventHandler<ServerDisconnectedEventArgs> ServerDisconnected;

		public event EventHandler<ServerResourceUpdatedEventArgs> ResourcesUpdated;

		public BindingCollection<Server> Servers { get; private set; }

		public NotificationDispatcher NotificationDispatcher { get; private set; }

		public IEnumerable<Server> ConnectedServers => Servers.Where(x => x.IsConnected);

		public Server FindServer(Guid identifier)
		{
			return Servers.FirstOrDefault(x => x.Identifier == identifier);
		}

		/// <summary>
		/// A new connection with the default settings, not yet among the user's servers.
		/// </summary>
		public Server CreateServer()
		{
			return new Server(new ResourcesServicePersistentDataContract.ServerDataContract(), string.Empty);
		}

		/// <summary>
		/// A new connection to local files or an archive (the portable player's), not yet among the
		/// user's servers; the extension that opens them is the connection's, the client keeps none.
		/// </summary>
		public Server CreateServer(Guid extension, Quanelin.DomainConnectionFlags flags)
		{
			Server server = CreateServer();
			server.ConnectionFlags = flags;
			return server;
		}

		/// <summary>
		/// Adds the connection to the user's servers; with <paramref name="connect"/> it connects
		/// whenever its Connect is set (now or later).
		/// </summary>
		public void AddServer(Server server, bool connect)
		{
			if (Servers.Contains(server))
			{
				return;
			}

			server.DataChanged += OnServerDataChanged;
			server.ConnectChanged += OnServerConnectChanged;
			Servers.Add(server);
			ServerAdded?.Invoke(this, new ServerEventArgs(server));
			OnPersistentDataChanged();

			if (connect && _isActive && server.Connect)
			{
				ConnectServer(server);
			}
		}

		public void RemoveServer(Server server)
		{
			if (!Servers.Remove(server))
			{
				return;
			}

			server.DataChanged -= OnServerDataChanged;
			server.ConnectChanged -= OnServerConnectChanged;
			DisconnectServer(server);
			server.OnRemoved();
			ServerRemoved?.Invoke(this, new ServerEventArgs(server));
			OnPersistentDataChanged();
		}

		public override void Activate()
		{
			_isActive = true;
			foreach (var server in Servers.Where(x => x.Connect).ToList())
			{
				ConnectServer(server);
			}
		}

		public override void Deactivate()
		{
			_isActive = false;
			foreach (var server in Servers.ToList())
			{
				DisconnectServer(server);
			}
		}

		protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
		{
			var storage = new DataContractsStorage();
			var data = new ResourcesServicePersistentDataContract();

			if ((groups & (PersistentDataGroup.Connections | PersistentDataGroup.ConnectionsWithPasswords)) != 0)
			{
				// Files and archives the portable player loaded are not the user's servers.
				data.Servers.AddRange(Servers.Where(x => x.ConnectionFlags == Quanelin.DomainConnectionFlags.None).Select(x => GetServerData(x, groups.HasFlag(PersistentDataGroup.ConnectionsWithPasswords))));
			}
			if (groups.HasFlag(PersistentDataGroup.LocalResources))
			{
				data.LastLocalResourceIdenfier = _localResources.LastLocalResourceIdenfier;
				data.Layouts = _localResources.Layouts;
				SaveLayoutSequences(data);
				SaveTimeSeriesDatabaseQueries(data);
			}

			storage.Add(data);
			return storage;
		}

		/// <summary>
		/// Adds the connections of the data that are not among the user's servers yet (the same
		/// server is known by its identifier, or else by host, port and user).
		/// </summary>
		protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			var data = storage.Get<ResourcesServicePersistentDataContract>();
			if (data == null)
			{
				return;
			}

			if ((groups & (PersistentDataGroup.Connections | PersistentDataGroup.ConnectionsWithPasswords)) != 0)
			{
				foreach (var serverData in data.Servers)
				{
					if (Servers.Any(x => IsSameServer(x.Data, serverData)))
					{
						continue;
					}

					string password = groups.HasFlag(PersistentDataGroup.ConnectionsWithPasswords) ? GetPassword(serverData) : string.Empty;
					AddServer(new Server(serverData, password), true);
				}
			}
			if (groups.HasFlag(PersistentDataGroup.LocalResources))
			{
				_localResources = data;
				LoadLayouts(data);
				LoadLayoutSequences(data);
				LoadTimeSeriesDatabaseQueries(data);
			}
		}

		private static bool IsSameServer(ResourcesServicePersistentDataContract.ServerDataContract x, ResourcesServicePersistentDataContract.ServerDataContract y)
		{
			if (x.Identifier != Guid.Empty || y.Identifier != Guid.Empty)
			{
				return x.Identifier == y.Identifier;
			}
			return string.Equals(x.Host, y.Host, StringComparison.OrdinalIgnoreCase) && x.Port == y.Port && x.User == y.User;
		}

		/// <summary>
		/// The saved form of the connection: the password only when the user chose to remember
		/// it and passwords are asked for, and then encrypted.
		/// </summary>
		private static ResourcesServicePersistentDataContract.ServerDataContract GetServerData(Server server, bool withPassword)
		{
			var data = Serializer.Deserialize<ResourcesServicePersistentDataContract.ServerDataContract>(Serializer.Serialize(server.Data));
			data.Password = new ResourcesServicePersistentDataContract.ServerPasswordDataContract();
			data.IsPasswordEncrypted = true;
			if (withPassword && server.RememberPassword && server.Password.Length > 0)
			{
				EncryptedPassword password = PasswordEncryptor.Encrypt(server.Password);
				data.Password.EncryptionMethod = password.Method;
				data.Password.Password = password.Password;
			}
			return data;
		}

		/// <summary>
		/// The remembered password of saved connection data; empty when there is none or it can't
		/// be read back (saved by another user or machine).
		/// </summary>
		private static string GetPassword(ResourcesServicePersistentDataContract.ServerDataContract data)
		{
			if (!data.RememberPassword || string.IsNullOrEmpty(data.Password.Password))
			{
				return string.Empty;
			}
			if (!data.IsPasswordEncrypted)
			{
				return data.Password.Password;
			}

			try
			{
				return PasswordEncryptor.Decrypt(new EncryptedPassword(data.Password.EncryptionMethod, data.Password.Password));
			}
			catch (Exception ex)
			{
				Trace.Write("server {0}: password not read: {1}", data.Title, ex.Message);
				return string.Empty;
			}
		}

		private void OnServerDataChanged(object sender, EventArgs e)
		{
			OnPersistentDataChanged();
		}

		private void OnServerConnectChanged(object sender, EventArgs e)
		{
			var server = (Server)sender;
			if (!_isActive)
			{
				return;
			}
			if (server.Connect)
			{
				ConnectServer(server);
			}
			else
			{
				DisconnectServer(server);
			}
		}

		/// <summary>
		/// Opens the server's connection (ResourcesService.Connection.cs, with the server's
		/// connection through Quanelin.Domain).
		/// </summary>
		partial void ConnectServer(Server server);

		partial void DisconnectServer(Server server);

		internal void OnServerConnected(Server server)
		{
			ServerConnected?.Invoke(this, new ServerConnectedEventArgs(server));
			Messenger.Default.Send(new ConnectDisconnectMessage(server, ConnectDisconnectMessage.ActionType.Connect));
		}

		internal void OnServerDisconnected(Server server)
		{
			ServerDisconnected?.Invoke(this, new ServerDisconnectedEventArgs(server));
			Messenger.Default.Send(new ConnectDisconnectMessage(server, ConnectDisconnectMessage.ActionType.Disconnect));
		}

		internal void OnResourcesUpdated(Server server)
		{
			ResourcesUpdated?.Invoke(this, new ServerResourceUpdatedEventArgs(server));
		}
	}
}
