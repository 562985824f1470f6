using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// Holds the application's services. It creates them, loads their persistent data (the
	/// administrator's configuration first, then the user's), activates them, saves the data each
	/// time a service reports a change, and saves and deactivates them on shutdown.
	/// </summary>
	/// <remarks>
	/// The data is one <see cref="DataContractsStorage"/> that holds, under each service's
	/// identifier, the storage the service returns from OnGetPersistentData.
	/// </remarks>
	public partial class Domain
	{
		private readonly List<PersistentDomainService> _services = new List<PersistentDomainService>();
		private readonly Dictionary<Type, PersistentDomainService> _servicesByType = new Dictionary<Type, PersistentDomainService>();
		private readonly string _persistentDataPath;

		/// <summary>
		/// The user's data as last loaded or saved; it keeps entries of services that are not
		/// there in this run.
		/// </summary>
		private DataContractsStorage _persistentData = new DataContractsStorage();
		private bool _isActive;

		public Domain(IApplication application, string persistentDataPath)
		{
			this.Application = application;
			this.Dispatcher = Dispatcher.CurrentDispatcher;
			this._persistentDataPath = persistentDataPath;

			this.CreateServices();
		}

		public IApplication Application { get; private set; }

		public Dispatcher Dispatcher { get; private set; }

		public event EventHandler<DomainNotificationEventArgs> Notified;

		/// <summary>
		/// Adds the application's services, in the order they are initialized and activated (the
		/// resources service is activated last).
		/// </summary>
		partial void CreateServices();

		private void AddService(PersistentDomainService service, Guid identifier)
		{
			service.Identifier = identifier;
			this._services.Add(service);
			this._servicesByType.Add(service.GetType(), service);
		}

		public T ResolveService<T>() where T : class
		{
			return (T)(object)this._servicesByType[typeof(T)];
		}

		public void Activate()
		{
			foreach (PersistentDomainService service in this._services)
			{
				service.Initialize(this);
			}

			this.ImportPersistentData(SerializationHelper.LoadPersistentAdminData(), PersistentDataSource.Administrator, PersistentDataGroup.All);
			this._persistentData = SerializationHelper.ImportPersistentData(this._persistentDataPath);
			this.ImportPersistentData(this._persistentData, PersistentDataSource.User, PersistentDataGroup.All);

			foreach (PersistentDomainService service in this._services)
			{
				service.OnDomainInitialized();
			}

			// The resources service last: its saved servers connect as it activates and hand over
			// their messages, text requests and upgrade offers as they connect, which the other
			// services hear once active.
			foreach (PersistentDomainService service in this._services.OrderBy(x => x is ResourcesService))
			{
				service.Activate();
			}

			this._isActive = true;
		}

		/// <summary>
		/// Saves before the services are deactivated, so the data is what they held while active.
		/// </summary>
		public void Deactivate()
		{
			this.SavePersistentData();
			this._isActive = false;

			for (int i = this._services.Count - 1; i >= 0; i--)
			{
				this._services[i].Deactivate();
			}

			foreach (PersistentDomainService service in this._services)
			{
				(service as IDisposable)?.Dispose();
			}
		}

		public DataContractsStorage ExportPersistentData(PersistentDataGroup groups)
		{
			DataContractsStorage storage = new DataContractsStorage();
			foreach (PersistentDomainService service in this._services)
			{
				storage.Add(service.Identifier, service.GetPersistentData(groups));
			}

			return storage;
		}

		/// <summary>
		/// Hands each service the data stored under its identifier; a service with no entry is
		/// left as it is.
		/// </summary>
		public void ImportPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			foreach (PersistentDomainService service in this._services)
			{
				DataContractsStorage serviceStorage = storage.Get<DataContractsStorage>(service.Identifier);
				if (serviceStorage != null)
				{
					service.SetPersistentData(serviceStorage, source, groups);
				}
			}
		}

		public void Notify(SeverityLevel severity, string text)
		{
			Trace.Write("{0}: {1}", severity, text);
			this.Notified?.Invoke(this, new DomainNotificationEventArgs(severity, DomainNotificationFlags.None, text));
		}

		public void Notify(SeverityLevel severity, string format, params object[] args)
		{
			this.Notify(severity, string.Format(format, args));
		}

		/// <summary>
		/// Changes made while the data is loaded, or after deactivation, are not saved.
		/// </summary>
		internal void OnPersistentDataChanged()
		{
			if (this._isActive)
			{
				this.SavePersistentData();
			}
		}

		private void SavePersistentData()
		{
			try
			{
				this._persistentData.Add(this.ExportPersistentData(PersistentDataGroup.All));

				Directory.CreateDirectory(Path.GetDirectoryName(this._persistentDataPath));
				SerializationHelper.ExportPersistentData(this._persistentDataPath, this._persistentData);
			}
			catch (Exception ex)
			{
				Trace.Write(ex);
			}
		}
	}
}
