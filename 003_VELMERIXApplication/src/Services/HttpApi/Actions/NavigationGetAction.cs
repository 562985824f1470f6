using System.Collections.Generic;
using VELMERIX.Application.Services.HttpApi.DataContracts;
using VELMERIX.HttpApi;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// GET /navigate: NavigationAction for one channel given in the query, for example
  /// "mode=playback&amp;serverId=...&amp;id=3&amp;time=2024-05-06T07:08:09.000Z". Each missing or
  /// unreadable parameter adds its error and ends the action.
  /// </summary>
  public class NavigationGetAction : NavigationAction
  {
    protected override NavigationData ParseActionData(string data, HttpApiJsonResponse jsonResponse)
    {
      Dictionary<string, string> actionParameters = ActionDataParserHelper.ParseActionParameters(data);
      var actionData = new NavigationData { Channels = new List<ChannelData> { new ChannelData() } };

      if (!ActionDataParserHelper.ParseViewMode(actionParameters, "mode", jsonResponse, out actionData.Mode) ||
        !ActionDataParserHelper.ParseChannelData(actionParameters, jsonResponse, actionData.Channels[0]))
      {
        return null;
      }

      if (actionData.Mode == ViewMode.Playback &&
        !ActionDataParserHelper.ParsePlaybackTime(actionParameters, jsonResponse, out actionData.Time, out actionData.StartTime, out actionData.EndTime))
      {
        return null;
      }

      return actionData;
    }
  }
}
