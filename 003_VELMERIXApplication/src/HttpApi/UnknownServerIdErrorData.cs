/*
 * Data of an UnknownServerId error: {"serverId": ...}, written through GuidJsonConverter.
 */
using System;
using Newtonsoft.Json;
using Quanelin.Serialization;

namespace VELMERIX.HttpApi
{
  public class UnknownServerIdErrorData
  {
    [JsonProperty("serverId")]
    [JsonConverter(typeof(GuidJsonConverter))]
    public Guid ServerIdentifier { get; set; }
  }
}
