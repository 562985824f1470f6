using System;
using VELMERIX.Common.Extensions;
using VELMERIX.HttpApi;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// The body of POST /pop_up and /pop_up_window: one channel (id, serverId) and what to show of
  /// it, for example {"id":3,"serverId":"...","mode":"playback","time":"2024-05-06T07:08:09.000Z"}.
  /// </summary>
  public class PopUpData : ChannelData
  {
    /// <summary>
    /// Live when absent.
    /// </summary>
    [JsonProperty(PropertyName = "mode")]
    public ViewMode Mode;

    /// <summary>
    /// The playback time; read in playback mode only.
    /// </summary>
    [JsonProperty(PropertyName = "time")]
    public DateTime Time;

    [JsonProperty(PropertyName = "startTime")]
    public DateTime? StartTime;

    [JsonProperty(PropertyName = "endTime")]
    public DateTime? EndTime;

    /// <summary>
    /// /pop_up_window only: whether the request retargets a pop-up window that is already open
    /// (otherwise it is dropped while one is open).
    /// </summary>
    [JsonProperty(PropertyName = "override")]
    public bool Override;

    /// <summary>
    /// The query form of the same data (keys as in the body, without case; "override" "true" or
    /// "false"). Each missing or unreadable parameter adds its error and gives null.
    /// </summary>
    public static PopUpData Parse(string data, HttpApiJsonResponse jsonResponse)
    {
      var actionParameters = ActionDataParserHelper.ParseActionParameters(data);
      var popUpData = new PopUpData();

      if (!ActionDataParserHelper.ParseViewMode(actionParameters, "mode", jsonResponse, out popUpData.Mode) ||
        !ActionDataParserHelper.ParseChannelData(actionParameters, jsonResponse, popUpData))
      {
        return null;
      }

      if (popUpData.Mode == ViewMode.Playback &&
        !ActionDataParserHelper.ParsePlaybackTime(actionParameters, jsonResponse, out popUpData.Time, out popUpData.StartTime, out popUpData.EndTime))
      {
        return null;
      }

      popUpData.Override = ActionDataParserHelper.ParseBoolOrDefault(actionParameters.TryGetOrNull("override"));
      return popUpData;
    }
  }
}
