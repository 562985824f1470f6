using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.HttpApi;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// POST /pop_up_window: shows the channel in a media dialog of its own through the shared
  /// PopupDialogManager. While one is open, only a request with "override" retargets it.
  /// </summary>
  public class PopUpWindowAction : HttpAction<PopUpData>
  {
    private readonly PopupDialogManager _popupDialogManager;

    public PopUpWindowAction(PopupDialogManager popupDialogManager)
    {
      _popupDialogManager = popupDialogManager;
    }

    protected override void InvokeActionData(PopUpData actionData, HttpApiJsonResponse jsonResponse)
    {
      if (actionData.Mode == ViewMode.Playback)
      {
        ActionsHelper.ValidatePlaybackTime(actionData.Time, ref actionData.StartTime, ref actionData.EndTime);
      }

      // Only the lookup waits for the UI thread; the manager queues the dialog itself, so the
      // response returns while the dialog is open.
      Channel channel = null;
      CurrentDomain.Dispatcher.Invoke(() => channel = ActionsHelper.CheckChannelData(actionData, jsonResponse));
      if (channel == null)
      {
        return;
      }

      if (actionData.Mode == ViewMode.Live)
      {
        _popupDialogManager.PopupLiveDialog(actionData.Override, channel);
      }
      else
      {
        _popupDialogManager.PopupPlaybackDialog(actionData.Override, channel, actionData.Time, actionData.StartTime, actionData.EndTime);
      }
    }
  }
}
