using System;
using System.Windows;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Settings.Enums;
using VELMERIX.Controls;

namespace VELMERIX.Application.Services.Windows
{
	/// <summary>
	/// Puts the main frame in the state the settings choose once the window service has shown
	/// it: maximized or full screen (FrameStartupType), in exclusivity mode and/or locked
	/// (AppStartupType).
	/// </summary>
	public class StartupService : PersistentDomainService
	{
		/// <summary>
		/// The stored numbers of the startup modes (WindowServicePersistentDataContract): 0 the
		/// regular start, 1 maximized.
		/// </summary>
		public enum StartupModeEnum
		{
			Regular = 0,
			Maximized = 1
		}

		public override void Activate()
		{
			base.Activate();

			var windowService = Domain.ResolveService<WindowService>();
			Frame frame = windowService.MainFrame;

			switch (windowService.PrimaryFrameStartupModeMode)
			{
				case FrameStartupType.Maximized:
					frame.WindowState = WindowState.Maximized;
					break;
				case FrameStartupType.FullScreen:
					frame.FullScreen = true;
					break;
			}

			AppStartupType mode = windowService.AppStartupMode;
			if (mode == AppStartupType.Exclusivity || mode == AppStartupType.LockAndExclusivity)
			{
				windowService.AskToggleExclusivityModePermission(true, frame);
			}

			if (mode == AppStartupType.Lock || mode == AppStartupType.LockAndExclusivity)
			{
				// Once the domain is active, so the lock dialog does not hold up the other services.
				// Locked as the menu's lock leaves it: the frame full screen, the dialog asking to unlock.
				Domain.Dispatcher.BeginInvoke(new Action(() =>
				{
					frame.FullScreen = true;
					new Dialog(frame, new ApplicationLockView(), new ApplicationLockViewModel(true)).ShowDialog();
				}));
			}
		}
	}
}
