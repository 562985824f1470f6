/*
 * The stored watchdog setting: one flag, written as data member order 0 under this contract's
 * namespace and identifier.
 */
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Watchdog.DataContracts
{
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{A87D2C16-94E5-4F3B-8D21-C5F06B9E4A73}")]
    public sealed class WatchdogServiceDataContract
    {
        [DataMember(Order = 0)] public bool IsEnabled;
    }
}
