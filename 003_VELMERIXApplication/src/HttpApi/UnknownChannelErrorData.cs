/*
 * Data of an UnknownChannelId error, as {"serverId": ..., "id": ...}; GuidJsonConverter writes the
 * server identifier.
 */
using System;
using Newtonsoft.Json;
using Quanelin.Serialization;

namespace VELMERIX.HttpApi
{
  public class UnknownChannelErrorData
  {
    [JsonProperty("serverId")]
    [JsonConverter(typeof(GuidJsonConverter))]
    public Guid ServerIdentifier { get; set; }

    [JsonProperty("id")] public int ChannelId { get; set; }
  }
}
