/*
 * Defines the JSON payload of the server_connected web socket event:
 * {"action":"server_connected","data":[{"user":…,"server":…}]}, with server written through
 * GuidJsonConverter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.HttpApi.WebSocketActions
{
  public class ServerCredentialsData
  {
    [JsonProperty("user")] public string User { get; set; }

    [JsonProperty("server")]
    [JsonConverter(typeof(GuidJsonConverter))]
    public Guid ServerIdentifier { get; set; }
  }

  public class ServerConnectedAction
  {
    [JsonProperty("action")] public string Action => "server_connected";

    [JsonProperty("data")]
    public List<ServerCredentialsData> Data { get; } = new List<ServerCredentialsData>();
  }
}
