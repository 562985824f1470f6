using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Audio.DataContracts
{
    /// <summary>
    /// AudioService's settings: whether the generic sounds play, and the file of each (keyed by
    /// the GenericSound number).
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{6C3E9A57-2F14-4D8B-A6E0-93B1D5C7F248}")]
    public sealed class AudioServiceDataContract
    {
        [DataMember(Order = 0)] public bool IsGenericSoundsEnabled;
        [DataMember(Order = 0)] public Dictionary<int, string> GenericSoundFiles = new Dictionary<int, string>();
    }
}
