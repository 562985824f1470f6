using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices.DataContracts
{
    /// <summary>
    /// A saved JoystickInputKey: the button and the buttons held with it.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{3F0C7A21-5B8E-4C39-9E1D-6A2B7C4D8E10}")]
    public sealed class JoystickInputKeyDataContract
    {
        [DataMember(Order = 0)] public int Key;
        [DataMember(Order = 0)] public List<int> ModifierKeys;
    }
}
