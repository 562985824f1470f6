/*
 * Names one channel in request JSON: id and serverId must be present or deserialization throws,
 * and presetIndex stays -1 when absent. Because these are fields, ParseChannelData can fill them
 * from query parameters as out arguments.
 */
using System;
using Newtonsoft.Json;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  public class ChannelData
  {
    [JsonProperty(PropertyName = "id", Required = Required.Always)]
    public int Id;

    [JsonProperty(PropertyName = "serverId", Required = Required.Always)]
    [JsonConverter(typeof(GuidJsonConverter))]
    public Guid ServerId;

    [JsonProperty(PropertyName = "presetIndex")]
    public int PresetIndex = -1;

  }
}
