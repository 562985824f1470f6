/*
 * Holds the persisted HTTP API settings: the enabled flag, the listening port and whether external
 * connections are allowed.
 */
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.HttpApi.DataContracts
{
  [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{DAEF881B-6790-400C-BF19-F153C0F88694}")]
  public sealed class HttpApiServicePersistentDataContract
  {
    [DataMember(Order = 0)] public bool IsHttpApiEnabled;
    [DataMember(Order = 0)] public int HttpApiPort;
    [DataMember(Order = 0)] public bool IsExternalConnectionsEnabled;

    public HttpApiServicePersistentDataContract()
    {
      Initialize();
    }

    /// <summary>
    /// The data contract serializer runs no constructors, so this hook restores the defaults (off,
    /// port 8090, local only) before members are read. A member missing from stored data keeps its
    /// default.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      Initialize();
    }

    private void Initialize()
    {
      IsHttpApiEnabled = false;
      HttpApiPort = 8090;
      IsExternalConnectionsEnabled = false;
    }
  }
}
