using System;
using System.Collections.Generic;
using VELMERIX.Application.Services.HttpApi.Actions;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.HttpApi.DataContracts
{
  /// <summary>
  /// The body of POST /navigate, for example
  /// {"mode":"playback","channels":[{"id":3,"serverId":"..."}],"time":"2024-05-06T07:08:09.000Z"}.
  /// The times are fields because NavigationAction corrects the bounds in place.
  /// </summary>
  public class NavigationData
  {
    /// <summary>
    /// Live when absent.
    /// </summary>
    [JsonProperty(PropertyName = "mode")]
    public ViewMode Mode;

    [JsonProperty(PropertyName = "channels", Required = Required.Always)]
    public List<ChannelData> Channels;

    /// <summary>
    /// The playback time; read in playback mode only.
    /// </summary>
    [JsonProperty(PropertyName = "time")]
    public DateTime Time;

    [JsonProperty(PropertyName = "startTime")]
    public DateTime? StartTime;

    [JsonProperty(PropertyName = "endTime")]
    public DateTime? EndTime;
  }
}
