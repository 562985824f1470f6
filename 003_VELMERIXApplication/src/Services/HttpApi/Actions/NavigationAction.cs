/*
 * Handles a navigation request. Validation drops inconsistent playback bounds and requires at
 * least one resolvable channel. The request is then turned into a NavigationMessage and sent to
 * the window service on the dispatcher.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.IPC;
using VELMERIX.Application.Services.HttpApi.DataContracts;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.HttpApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  public class NavigationAction : HttpAction<NavigationData>
  {
    protected override bool ValidateActionData(NavigationData actionData, HttpApiJsonResponse jsonResponse)
    {
      // Channel lookup runs synchronously on the dispatcher. The flag is set only when at least
      // one channel resolves, while each unknown channel still adds its error to the response.
      bool checksPassed = false;
      if (actionData.Mode == ViewMode.Playback)
      {
        ActionsHelper.ValidatePlaybackTime(actionData.Time, ref actionData.StartTime, ref actionData.EndTime);
      }

      CurrentDomain.Dispatcher.Invoke(() =>
      {
        List<Channel> channels = ActionsHelper.CheckChannelDataCollection(actionData.Channels, jsonResponse);
        if (channels.Count == 0)
        {
          return;
        }

        checksPassed = true;
      });

      return checksPassed;
    }

    protected override void InvokeActionData(NavigationData actionData, HttpApiJsonResponse jsonResponse)
    {
      var navigationMessage = new NavigationMessage();
      // Any mode other than Live maps to Playback.
      navigationMessage.Mode = actionData.Mode == ViewMode.Live ? LayoutViewModelMode.Live : LayoutViewModelMode.Playback;
      // Built from every requested channel as sent, not from the resolved list.
      navigationMessage.Channels = actionData.Channels.Select(x => new NavigationMessageChannelData
      {
        ServerIdentifier = x.ServerId,
        Identifier = x.Id,
        PresetIndex = x.PresetIndex
      }).ToList();
      navigationMessage.Time = actionData.Time;
      navigationMessage.SinceTime = actionData.StartTime;
      navigationMessage.TillTime = actionData.EndTime;

      // BeginInvoke queues the send and returns at once, so the HTTP response goes out before
      // navigation happens.
      CurrentDomain.Dispatcher.BeginInvoke(new Action(() => CurrentDomain.ResolveService<WindowService>().SendNavigationMessage(navigationMessage)));
    }
  }
}
