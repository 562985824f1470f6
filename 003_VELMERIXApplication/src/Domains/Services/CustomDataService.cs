using Quanelin.Serialization;

namespace VELMERIX.Application.Domains.Services
{
	/// <summary>
	/// Keeps data contracts that belong to no service (CurrentDomain.Persistent), one per contract
	/// type, with the rest of the domain's data.
	/// </summary>
	public class CustomDataService : PersistentDomainService
	{
		private DataContractsStorage _storage = new DataContractsStorage();

		/// <summary>
		/// Replaces the stored contract of the same type and saves.
		/// </summary>
		public void AddCustomDataContract<TDataContract>(TDataContract contract) where TDataContract : class
		{
			this._storage.Add(contract);
			this.OnPersistentDataChanged();
		}

		/// <summary>
		/// Returns null when no contract of the type is stored.
		/// </summary>
		public TDataContract GetCustomDataContract<TDataContract>() where TDataContract : class
		{
			return this._storage.Get<TDataContract>();
		}

		protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
		{
			if (!groups.HasFlag(PersistentDataGroup.LocalResources))
			{
				return new DataContractsStorage();
			}

			return this._storage.Clone();
		}

		protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			if (groups.HasFlag(PersistentDataGroup.LocalResources))
			{
				this._storage.Add(storage);
			}
		}
	}
}
