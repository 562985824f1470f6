using System;
using Quanelin.Serialization;
using VELMERIX.Common;

namespace VELMERIX.Application.Domains.Services
{
	/// <summary>
	/// Base of the domain's services. The domain creates each service, hands it the domain
	/// (Initialize), loads its persistent data (OnSetPersistentData), tells it that all services
	/// are there (OnDomainInitialized) and activates it; on shutdown it saves the data
	/// (OnGetPersistentData) and deactivates it. A service calls OnPersistentDataChanged when its
	/// data changed, and the domain saves it.
	/// </summary>
	public abstract class PersistentDomainService : NotifyPropertyChanged
	{
		public Domain Domain { get; private set; }

		/// <summary>
		/// The key of the service's data in the domain's storage.
		/// </summary>
		internal Guid Identifier { get; set; }

		public virtual void Initialize(Domain domain)
		{
			this.Domain = domain;
		}

		/// <summary>
		/// Called once every service is initialized and has its persistent data.
		/// </summary>
		public virtual void OnDomainInitialized()
		{
		}

		public virtual void Activate()
		{
		}

		public virtual void Deactivate()
		{
		}

		internal DataContractsStorage GetPersistentData(PersistentDataGroup groups)
		{
			return this.OnGetPersistentData(groups);
		}

		internal void SetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			this.OnSetPersistentData(storage, source, groups);
		}

		protected virtual DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
		{
			return new DataContractsStorage();
		}

		protected virtual void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
		}

		protected void OnPersistentDataChanged()
		{
			if (this.Domain != null)
			{
				this.Domain.OnPersistentDataChanged();
			}
		}
	}
}
