/*
 * Shows at most one media dialog for HTTP API popup requests. Each request is wrapped in a
 * PopupTask that loads live or playback content into a MediaDialogViewModel. PopupDialog runs the
 * task on the dispatcher: with no dialog open it creates, loads and shows one. With a dialog open,
 * it either reloads that dialog or drops the request, depending on OverrideDialog.
 */
using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Generic.Media;

namespace VELMERIX.Application.Services.HttpApi
{
  public class PopupDialogManager
  {
    /// <summary>
    /// Non-null only while ShowDialog has not returned; it marks the dialog as open.
    /// </summary>
    private MediaDialogViewModel _dialogViewModel;

    #region PopupTasks

    private abstract class PopupTask
    {
      public bool OverrideDialog { get; }
      public abstract void ActivateViewModel(MediaDialogViewModel viewModel);

      protected PopupTask(bool overrideDialog)
      {
        OverrideDialog = overrideDialog;
      }
    }

    private class PopupLiveTask : PopupTask
    {
      private readonly Channel _channel;

      public PopupLiveTask(bool overrideDialog, Channel channel) : base(overrideDialog)
      {
        _channel = channel;
      }

      public override void ActivateViewModel(MediaDialogViewModel viewModel)
      {
        viewModel.ActivateLive(_channel);
      }
    }

    private class PopupArchiveTask : PopupTask
    {
      private readonly Channel _channel;
      private readonly DateTime _time;
      private readonly DateTime? _startTime;
      private readonly DateTime? _endTime;

      public PopupArchiveTask(bool overrideDialog, Channel channel, DateTime time, DateTime? startTime, DateTime? endTime) : base(overrideDialog)
      {
        _channel = channel;
        _time = time;
        _startTime = startTime;
        _endTime = endTime;
      }

      public override void ActivateViewModel(MediaDialogViewModel viewModel)
      {
        viewModel.ActivatePlayback(_channel, _time, _startTime, _endTime);
      }
    }

    #endregion

    public void PopupLiveDialog(bool overrideDialog, Channel channel)
    {
      PopupDialog(new PopupLiveTask(overrideDialog, channel));
    }

    public void PopupPlaybackDialog(bool overrideDialog, Channel channel, DateTime time, DateTime? startTime, DateTime? endTime)
    {
      PopupDialog(new PopupArchiveTask(overrideDialog, channel, time, startTime, endTime));
    }

    private void PopupDialog(PopupTask task)
    {
      var dispatcher = CurrentDomain.Dispatcher;
      // BeginInvoke queues the work and returns, so callers get no result and all access to
      // _dialogViewModel happens on the dispatcher.
      dispatcher.BeginInvoke(new Action(() =>
      {
        if (_dialogViewModel != null)
        {
          // Without override, the open dialog keeps its content and the request is dropped.
          if (!task.OverrideDialog)
          {
            return;
          }

          task.ActivateViewModel(_dialogViewModel);
          return;
        }

        try
        {
          _dialogViewModel = new MediaDialogViewModel();
          task.ActivateViewModel(_dialogViewModel);

          var service = CurrentDomain.ResolveService<WindowService>();
          _dialogViewModel.ShowDialog(service.MainFrame);
        }
        finally
        {
          // Cleared even when activation or ShowDialog throws, so a failure never leaves the
          // manager treating a dialog as open.
          _dialogViewModel = null;
        }
      }));
    }
  }
}
