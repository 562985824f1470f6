using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices.DataContracts
{
    /// <summary>
    /// A saved JogDialInput: its QuanelinInput.JogDialDirection as a number.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{8B6E2D94-1C7F-4A53-B0E8-2F9D5C3A7B61}")]
    public sealed class JogDialDataContract
    {
        [DataMember(Order = 0)] public int Direction;
    }
}
