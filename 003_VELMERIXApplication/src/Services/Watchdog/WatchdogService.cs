/*
 * Keeps the watchdog flag in a data contract and persists it through the PersistentDomainService
 * hooks. The IsEnabled setter returns early on an equal value, so OnPersistentDataChanged is only
 * signalled on a real change. Saving adds the contract only when the Settings group is requested.
 * Loading takes a stored contract only when one exists and Settings is among the groups.
 */
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Watchdog.DataContracts;

namespace VELMERIX.Application.Services.Watchdog
{
    /// <summary>
    /// Whether the watchdog that restarts the application is on (General settings), kept in the
    /// Settings group. The watchdog itself is a program outside this tree.
    /// </summary>
    public class WatchdogService : PersistentDomainService
    {
        private WatchdogServiceDataContract _data = new WatchdogServiceDataContract();

        public bool IsEnabled
        {
            get => _data.IsEnabled;
            set
            {
                if (_data.IsEnabled == value)
                {
                    return;
                }
                _data.IsEnabled = value;
                OnPersistentDataChanged();
            }
        }

        protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
        {
            DataContractsStorage storage = new DataContractsStorage();
            if (groups.HasFlag(PersistentDataGroup.Settings))
            {
                storage.Add(_data);
            }
            return storage;
        }

        protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
        {
            WatchdogServiceDataContract data = storage.Get<WatchdogServiceDataContract>();
            if (data != null && groups.HasFlag(PersistentDataGroup.Settings))
            {
                // The loaded instance replaces the field rather than having its flag copied, so
                // later IsEnabled sets write into that instance.
                _data = data;
            }
        }
    }
}
