using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Notifications.ToastNotifications
{
	/// <summary>
	/// Shows toasts: small topmost windows stacked in one corner of the primary display's work
	/// area, the newest nearest the corner. Each closes after its display time or when clicked
	/// (which runs its action); beyond the display limit the oldest closes. While disabled (as
	/// it starts, like the service's toggle) no toast is shown.
	/// </summary>
	public class ToastNotificationsManager
	{
		private const double ToastWidth = 320;
		private const double ToastMargin = 8;

		private readonly List<Window> _toasts = new List<Window>();
		private bool _isEnabled;
		private ToastNotificationsPosition _position = ToastNotificationsPosition.BottomLeft;
		private int _displayLimit = 5;

		public void Enable(bool value)
		{
			_isEnabled = value;
			if (!value)
			{
				CloseAllToastNotifications();
			}
		}

		public void SetToastNotificationsPosition(ToastNotificationsPosition position)
		{
			_position = position;
			Arrange();
		}

		public void SetToastNotificationsDisplayLimit(int limit)
		{
			_displayLimit = limit;
			CloseOverLimit();
		}

		public void CloseAllToastNotifications()
		{
			foreach (Window toast in _toasts.ToList())
			{
				toast.Close();
			}
		}

		/// <param name="areaName">The area the toasts are shown in; there is one, the display's corner.</param>
		/// <param name="expiration">TimeSpan.MaxValue: the toast stays until clicked or pushed out.</param>
		public void Show(ToastNotificationContent content, string areaName, TimeSpan expiration, Action<NotificationItem> onClick)
		{
			if (!_isEnabled || _displayLimit <= 0)
			{
				return;
			}

			var text = new StackPanel { Margin = new Thickness(10) };
			text.Children.Add(new TextBlock { Text = content.Title, FontWeight = FontWeights.Bold, TextTrimming = TextTrimming.CharacterEllipsis });
			text.Children.Add(new TextBlock { Text = content.Message, TextWrapping = TextWrapping.Wrap, MaxHeight = 80 });

			var toast = new Window
			{
				WindowStyle = WindowStyle.None,
				ResizeMode = ResizeMode.NoResize,
				ShowInTaskbar = false,
				ShowActivated = false,
				Topmost = true,
				Width = ToastWidth,
				SizeToContent = SizeToContent.Height,
				WindowStartupLocation = WindowStartupLocation.Manual,
				Content = new Border { BorderThickness = new Thickness(4, 0, 0, 0), BorderBrush = GetBrush(content.Severity), Child = text }
			};

			toast.MouseLeftButtonUp += (sender, e) =>
			{
				toast.Close();
				onClick?.Invoke(content.AlertsNotification);
			};
			toast.Closed += (sender, e) =>
			{
				_toasts.Remove(toast);
				Arrange();
			};

			if (expiration != TimeSpan.MaxValue)
			{
				var timer = new DispatcherTimer { Interval = expiration };
				timer.Tick += (sender, e) =>
				{
					timer.Stop();
					toast.Close();
				};
				toast.Closed += (sender, e) => timer.Stop();
				timer.Start();
			}

			_toasts.Add(toast);
			toast.Show();
			CloseOverLimit();
			Arrange();
		}

		private void CloseOverLimit()
		{
			while (_toasts.Count > Math.Max(_displayLimit, 0))
			{
				_toasts[0].Close();
			}
		}

		/// <summary>
		/// Stacks the toasts from the corner outwards, newest first.
		/// </summary>
		private void Arrange()
		{
			Rect area = SystemParameters.WorkArea;
			bool left = _position == ToastNotificationsPosition.TopLeft || _position == ToastNotificationsPosition.BottomLeft;
			bool top = _position == ToastNotificationsPosition.TopLeft || _position == ToastNotificationsPosition.TopRight;
			double offset = ToastMargin;

			for (int i = _toasts.Count - 1; i >= 0; i--)
			{
				Window toast = _toasts[i];
				double height = toast.ActualHeight;
				toast.Left = left ? area.Left + ToastMargin : area.Right - ToastWidth - ToastMargin;
				toast.Top = top ? area.Top + offset : area.Bottom - offset - height;
				offset += height + ToastMargin;
			}
		}

		private static Brush GetBrush(SeverityLevel severity)
		{
			if (severity >= SeverityLevel.Error)
			{
				return Brushes.Red;
			}
			if (severity >= SeverityLevel.Medium)
			{
				return Brushes.Orange;
			}
			return Brushes.SteelBlue;
		}
	}
}
