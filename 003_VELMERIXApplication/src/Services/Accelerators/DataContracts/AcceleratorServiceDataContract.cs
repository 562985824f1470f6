using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Accelerators.DataContracts
{
    /// <summary>
    /// AcceleratorService's key bindings, per device; each key as the device saved it
    /// (IInputDevice.GetKeyPersistent).
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{D4A1F6C2-7E3B-4B95-8C0A-51E9B2F7C3D8}")]
    public sealed class AcceleratorServiceDataContract
    {
        [DataMember(Order = 0)] public List<DeviceDataContract> Devices = new List<DeviceDataContract>();

        /// <summary>
        /// A device the user changed the bindings of; its defaults no longer apply, even with
        /// no binding left.
        /// </summary>
        [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123")]
        public sealed class DeviceDataContract
        {
            [DataMember(Order = 0)] public string Identifier;
            [DataMember(Order = 0)] public List<KeyBindingDataContract> Bindings = new List<KeyBindingDataContract>();
        }

        [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123")]
        public sealed class KeyBindingDataContract
        {
            [DataMember(Order = 0)] public string CommandIdentifier;
            [DataMember(Order = 0)] public DataContractsStorage Key;
        }
    }
}
