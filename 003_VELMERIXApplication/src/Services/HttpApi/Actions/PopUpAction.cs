using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.HttpApi;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// POST /pop_up: shows the channel in the window service's pop-up, live or at the playback time.
  /// </summary>
  public class PopUpAction : HttpAction<PopUpData>
  {
    protected override void InvokeActionData(PopUpData actionData, HttpApiJsonResponse jsonResponse)
    {
      if (actionData.Mode == ViewMode.Playback)
      {
        ActionsHelper.ValidatePlaybackTime(actionData.Time, ref actionData.StartTime, ref actionData.EndTime);
      }

      // The lookup runs on the UI thread and this request waits for it, so an unknown server or
      // channel is in the response.
      CurrentDomain.Dispatcher.Invoke(() =>
      {
        Channel channel = ActionsHelper.CheckChannelData(actionData, jsonResponse);
        if (channel == null)
        {
          return;
        }

        var args = actionData.Mode == ViewMode.Live
          ? new MediaPopupArgs { PresetIndex = actionData.PresetIndex }
          : new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = actionData.Time, SinceTime = actionData.StartTime, TillTime = actionData.EndTime };
        CurrentDomain.ResolveService<WindowService>().ShowTriggeredPopup(channel, args);
      });
    }
  }
}
