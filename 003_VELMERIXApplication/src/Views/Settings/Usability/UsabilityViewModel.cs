using System.ComponentModel;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Settings.Usability
{
  /// <summary>
  /// The usability page of the settings dialog (shown by <see cref="UsabilityView"/>): whether
  /// map markers open on a single or a double click and numpad quick access to resources (the
  /// window service), the instant playback duration (the layout appearance service), and how long
  /// and how many toasts show (the notification service). AcceptChanges saves them; a value with
  /// an error is left as it was.
  /// </summary>
  public class UsabilityViewModel : ViewModel, IChangeTracking, IDataErrorInfo
  {
    private readonly WindowService _windowService;
    private readonly LayoutAppearanceService _layoutAppearanceService;
    private readonly NotificationService _notificationService;
    private readonly DataErrorInfoHandler _dataErrorInfoHandler = new DataErrorInfoHandler();
    private ViewModel _selectedMapMarkersInteractionMode;
    private bool _isNumpadResourceQuickAccessEnabled;
    private int _instantPlaybackDuration;
    private int _toastNotificationsDisplayTime;
    private int _toastNotificationsDisplayLimit;

    public UsabilityViewModel()
    {
      Title = Resources.STR_Settings_UsabilityViewModel_Title;

      _windowService = CurrentDomain.ResolveService<WindowService>();
      _layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();
      _notificationService = CurrentDomain.ResolveService<NotificationService>();

      MapMarkersInteractionModes = new BindingCollection<ViewModel>
      {
        new ViewModel { Title = Resources.STR_UsabilityViewModel_MapMarkersInteractionMode_SingleClick, Tag = true },
        new ViewModel { Title = Resources.STR_UsabilityViewModel_MapMarkersInteractionMode_DoubleClick, Tag = false }
      };
      _selectedMapMarkersInteractionMode = MapMarkersInteractionModes.First(mode => (bool)mode.Tag == _windowService.MapSingleClickResourceActivation);
      _isNumpadResourceQuickAccessEnabled = _windowService.IsNumpadResourceQuickAccessEnabled;
      _instantPlaybackDuration = _layoutAppearanceService.InstantPlaybackDuration;
      _toastNotificationsDisplayTime = _notificationService.ToastNotificationsDisplayTime;
      _toastNotificationsDisplayLimit = _notificationService.ToastNotificationsDisplayLimit;

      // Seconds of instant playback; toasts stay their time in seconds (0: until clicked), and
      // at least one shows.
      _dataErrorInfoHandler.RegisterHandler(nameof(InstantPlaybackDuration), () => InstantPlaybackDuration > 0 ? null : Resources.STR_Settings_UsabilityViewModel_InstantPlaybackDurationAndRewindValidationError);
      _dataErrorInfoHandler.RegisterHandler(nameof(ToastNotificationsDisplayTime), () => ToastNotificationsDisplayTime >= 0 ? null : Resources.STR_Settings_UsabilityViewModel_ToastNotificationsDisplayTimeValidationError);
      _dataErrorInfoHandler.RegisterHandler(nameof(ToastNotificationsDisplayLimit), () => ToastNotificationsDisplayLimit > 0 ? null : Resources.STR_Settings_UsabilityViewModel_ToastNotificationsDisplayLimitValidationError);
    }

    public BindingCollection<ViewModel> MapMarkersInteractionModes { get; }

    public ViewModel SelectedMapMarkersInteractionMode
    {
      get => _selectedMapMarkersInteractionMode;
      set => SetProperty(ref _selectedMapMarkersInteractionMode, value);
    }

    /// <summary>
    /// The view warns, while this is set, that the numpad's keys may be bound to commands too.
    /// </summary>
    public bool IsNumpadResourceQuickAccessEnabled
    {
      get => _isNumpadResourceQuickAccessEnabled;
      set => SetProperty(ref _isNumpadResourceQuickAccessEnabled, value);
    }

    public int InstantPlaybackDuration
    {
      get => _instantPlaybackDuration;
      set => SetProperty(ref _instantPlaybackDuration, value);
    }

    public int ToastNotificationsDisplayTime
    {
      get => _toastNotificationsDisplayTime;
      set => SetProperty(ref _toastNotificationsDisplayTime, value);
    }

    public int ToastNotificationsDisplayLimit
    {
      get => _toastNotificationsDisplayLimit;
      set => SetProperty(ref _toastNotificationsDisplayLimit, value);
    }

    //------------------------------ IDataErrorInfo ------------------------------//

    public string this[string columnName] => _dataErrorInfoHandler.CheckError(columnName);

    public string Error => null;

    //------------------------------ IChangeTracking ------------------------------//

    public void AcceptChanges()
    {
      _windowService.MapSingleClickResourceActivation = (bool)SelectedMapMarkersInteractionMode.Tag;
      _windowService.IsNumpadResourceQuickAccessEnabled = IsNumpadResourceQuickAccessEnabled;
      if (this[nameof(InstantPlaybackDuration)] == null)
        _layoutAppearanceService.InstantPlaybackDuration = InstantPlaybackDuration;
      if (this[nameof(ToastNotificationsDisplayTime)] == null)
        _notificationService.ToastNotificationsDisplayTime = ToastNotificationsDisplayTime;
      if (this[nameof(ToastNotificationsDisplayLimit)] == null)
        _notificationService.ToastNotificationsDisplayLimit = ToastNotificationsDisplayLimit;
    }

    public bool IsChanged => false;
  }
}
