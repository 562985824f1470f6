/*
 * Exposes window-frame actions (close, minimize, maximize, restore, fullscreen, cancel) as static
 * WPF commands. Each command is a private WindowRelayCommand subclass whose RelayCommand delegates
 * turn the command parameter into the root owner window and pass it to overridable
 * OnExecute/OnCanExecute hooks. Some hooks first ask the domain's WindowService for permission or
 * check its lock and exclusivity flags.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application
{
	public class FrameCommands
	{
		public static ICommand CloseWindowCommand { get; private set; }

		public static ICommand MinimizeWindowCommand { get; private set; }

		public static ICommand MaximizeWindowCommand { get; private set; }

		public static ICommand RestoreWindowCommand { get; private set; }

		public static ICommand ToggleFullscreenWindowCommand { get; private set; }

		public static ICommand GlobalCancelCommand { get; private set; }

		public static ICommand MaximizeRestoreWindowCommand { get; private set; }

		/// <summary>
		/// Builds each command once; every binding to a property shares the same instance and its
		/// subclass behavior.
		/// </summary>
		static FrameCommands()
		{
			FrameCommands.CloseWindowCommand = WindowRelayCommand.Construct<FrameCommands.CloseCommand>();
			FrameCommands.MinimizeWindowCommand = WindowRelayCommand.Construct<FrameCommands.MinimizeCommand>();
			FrameCommands.MaximizeWindowCommand = WindowRelayCommand.Construct<FrameCommands.MaximizeCommand>();
			FrameCommands.RestoreWindowCommand = WindowRelayCommand.Construct<FrameCommands.RestoreCommand>();
			FrameCommands.ToggleFullscreenWindowCommand = WindowRelayCommand.Construct<FrameCommands.ToggleFullscreenCommand>();
			FrameCommands.GlobalCancelCommand = WindowRelayCommand.Construct<FrameCommands.GlobalCancelWindowRelayCommand>();
			FrameCommands.MaximizeRestoreWindowCommand = WindowRelayCommand.Construct<FrameCommands.MaximizeRestoreCommand>();
		}

		private abstract class WindowRelayCommand
		{
			private readonly RelayCommand _command;

			/// <summary>
			/// Returns only the inner RelayCommand, so the subclass instance is reachable only
			/// through that command's delegates.
			/// </summary>
			public static ICommand Construct<T>() where T : FrameCommands.WindowRelayCommand, new()
			{
				return new T()._command;
			}

			protected WindowRelayCommand()
			{
				this._command = new RelayCommand(new Action<object>(this.Execute), new Predicate<object>(this.CanExecute));
			}

			protected virtual void OnExecute(Window window)
			{
			}

			protected virtual bool OnCanExecute(Window window)
			{
				return true;
			}

			/// <summary>
			/// The parameter is expected to be an element inside a window; anything else resolves
			/// to null and only raises an assertion.
			/// </summary>
			private void Execute(object sender)
			{
				Window bottomWindow = WindowRelayCommand.GetBottomWindow(sender);
				if (bottomWindow == null)
				{
					Ralsavel.Diagnostics.Trace.Assert(false, null);
				}
				else
				{
					this.OnExecute(bottomWindow);
					// Forces WPF to re-query CanExecute, so buttons like Maximize and Restore
					// update after the window state changes.
					CommandManager.InvalidateRequerySuggested();
				}
			}

			private bool CanExecute(object sender)
			{
				Window bottomWindow = WindowRelayCommand.GetBottomWindow(sender);
				return bottomWindow != null && this.OnCanExecute(bottomWindow);
			}

			/// <summary>
			/// Walks the Owner chain to its root, so a command raised from an owned dialog acts on
			/// the window that owns it; for example, a dialog owned by a frame returns the frame.
			/// </summary>
			private static Window GetBottomWindow(object sender)
			{
				DependencyObject dependencyObject = sender as DependencyObject;
				if (dependencyObject == null)
				{
					return null;
				}

				Window window = Window.GetWindow(dependencyObject);
				if (window == null)
				{
					return null;
				}

				while (window.Owner != null)
				{
					window = window.Owner;
				}

				return window;
			}
		}

		private class CloseCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				window.Close();
			}
		}

		private class MinimizeCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				// Minimizing goes ahead only when the WindowService grants the exclusivity-mode
				// toggle for this window.
				if (VELMERIX.Application.Domains.CurrentDomain.ResolveService<WindowService>().AskToggleExclusivityModePermission(force: false, window, permitForAllSessions: true))
				{
					base.OnExecute(window);
					window.WindowState = WindowState.Minimized;
				}
			}
		}

		private class MaximizeCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				base.OnExecute(window);
				window.WindowState = WindowState.Maximized;
			}

			protected override bool OnCanExecute(Window window)
			{
				base.OnCanExecute(window);
				// Disabled while already maximized, so it and RestoreCommand are enabled in
				// opposite states.
				return window.WindowState != WindowState.Maximized;
			}
		}

		private class RestoreCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				WindowService windowService = VELMERIX.Application.Domains.CurrentDomain.ResolveService<WindowService>();
				// Restoring is skipped when permission is refused or the application is locked,
				// leaving the window in its current state.
				if (!windowService.AskToggleExclusivityModePermission(force: false, window, permitForAllSessions: true) || windowService.IsLockedApplication)
				{
					return;
				}

				base.OnExecute(window);
				window.WindowState = WindowState.Normal;
			}

			protected override bool OnCanExecute(Window window)
			{
				base.OnCanExecute(window);
				return window.WindowState != WindowState.Normal;
			}
		}

		private class MaximizeRestoreCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				if (window.WindowState == WindowState.Normal)
				{
					// Calls a new command instance with the window itself as the parameter;
					// Window.GetWindow on a window returns that window, so the same root is
					// resolved again.
					WindowRelayCommand.Construct<FrameCommands.MaximizeCommand>().Execute(window);
				}
				else
				{
					WindowRelayCommand.Construct<FrameCommands.RestoreCommand>().Execute(window);
				}
			}

			protected override bool OnCanExecute(Window window)
			{
				Frame frame = window as Frame;
				// Only a Frame with no ParentFrame can toggle between maximized and restored.
				return frame != null && frame.ParentFrame == null;
			}
		}

		private class ToggleFullscreenCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				base.OnExecute(window);

				// Expects the root window to be a Frame; the cast throws for any other window
				// type.
				Frame frame = (Frame)window;
				frame.FullScreen = !frame.FullScreen;
			}
		}

		private class GlobalCancelWindowRelayCommand : FrameCommands.WindowRelayCommand
		{
			protected override void OnExecute(Window window)
			{
				base.OnExecute(window);

				// Cancel works in steps: if a viewport is selected, the first press only clears
				// that selection, and a later press leaves fullscreen.
				if (ViewPortSelectionManager.SelectedViewPort != null)
				{
					ViewPortSelectionManager.SelectedViewPort = null;
					return;
				}

				WindowService windowService = VELMERIX.Application.Domains.CurrentDomain.ResolveService<WindowService>();
				// A locked application in exclusivity mode stays in fullscreen.
				if (windowService.IsLockedApplication && windowService.IsInExclusivityMode)
				{
					return;
				}

				((Frame)window).FullScreen = false;
			}
		}
	}
}
