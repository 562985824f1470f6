using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Helpers;
using VELMERIX.Application.IPC;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Common.IPC;
using VELMERIX.Controls;
using VELMERIX.Controls.Windows;
using VELMERIX.Shared.Helpers;
using Ri.Plugins;
using Xceed.Wpf.Toolkit;
using MessageBox = VELMERIX.Controls.MessageBox;
using ProductInformation = VELMERIX.Shared.Helpers.ProductInformation;
using Trace = Ralsavel.Diagnostics.Trace;

namespace VELMERIX.Application
{
	public partial class App : System.Windows.Application, IApplication, IDisposable
	{
		private readonly SingleApplicationInstanceMutex _singleInstanceMutex = new SingleApplicationInstanceMutex();
		private ApplicationHangTracer _hangTracer;
		private AvailableMemoryAnalyzer _memoryAnalyzer;
		private DispatcherTimer _shutdownTimer;

		public App()
		{
			Trace.Write("Starting application");

			Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

			AppDomain.CurrentDomain.FirstChanceException += this.OnFirstChanceException;
			this.DispatcherUnhandledException += this.OnDispatcherUnhandledException;
			System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += this.OnUnhandledException;

			CultureInfoConfiguration.UpdateCulture();

			this.UpgradeSettings();
			this.TraceApplicationMode();

			ShutdownMode = ShutdownMode.OnExplicitShutdown;

			this.InitializeReferencesPath();
		}

		public void Dispose()
		{
			_singleInstanceMutex.SafeDispose();
			_memoryAnalyzer.SafeDispose();
			_hangTracer.SafeDispose();
		}

		protected override void OnStartup(StartupEventArgs e)
		{
			Trace.Write("Application started");
			base.OnStartup(e);

			WindowZOrderManager.Instance.Initialize();

			CommandLineArguments startupArgs = new CommandLineArguments(e.Args);
			TraceStartupArgs(startupArgs);

			if (startupArgs.HasKey("resetuserconfig"))
			{
				CurrentDomain.ClearPersistentData();
				this.Shutdown();
				return;
			}

			if (this._singleInstanceMutex.IsAnotherInstanceIsRunning)
			{
				Trace.Write("Detected another instance");

				NavigationMessage navigationMessage = NavigationMessage.FromCommandLineArgs(startupArgs);
				if (navigationMessage != null)
				{
					Process anotherInstance = FindAnotherInstance();
					if (anotherInstance != null)
					{
						var message = Newtonsoft.Json.JsonConvert.SerializeObject(navigationMessage);
						Trace.Write("Sending message to {0} process: {1}", anotherInstance.Id, message);
						CopyData.SendString(anotherInstance.MainWindowHandle, message);
					}
					else
					{
						Trace.Write("Unable to find another instance");
						Trace.Assert(false, null);
					}
				}
				else
				{
					MessageBox.Show(null, VELMERIX.Application.Properties.Resources.STR_InstanceAlreadyRunning, ProductInformation.ProductName, MessageBoxButton.OK, MessageBoxImage.Exclamation, VELMERIX.Application.Properties.Resources.STR_InstanceAlreadyRunning_Description);
				}

				this.Shutdown();
				return;
			}

			if (startupArgs.HasKey("softwarerendermode"))
			{
				RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
			}

			Trace.Write("Activating domain");
			CurrentDomain.ActivateDomain(this, startupArgs);

			_hangTracer = new ApplicationHangTracer();
			_memoryAnalyzer = new AvailableMemoryAnalyzer();
		}

		void IApplication.InitiateShutdown()
		{
			Trace.Write();

			if (this._shutdownTimer != null)
			{
				return;
			}

			this._shutdownTimer = new DispatcherTimer(DispatcherPriority.Input);
			this._shutdownTimer.Tick += this.OnShutdown;
			this._shutdownTimer.Interval = TimeSpan.FromSeconds(1);
			this._shutdownTimer.Start();
		}

		private void OnShutdown(object sender, EventArgs e)
		{
			Trace.Write("Stopping application");
			try
			{
				this._shutdownTimer.Stop();

				CurrentDomain.DeactivateDomain();
				WindowZOrderManager.Instance.Terminate();
			}
			finally
			{
				this.Shutdown();
			}
		}

		private void OnFirstChanceException(object sender, FirstChanceExceptionEventArgs e)
		{
			this.Dispatcher.BeginInvoke(
				(Action)(() => ExceptionHelper.TraceException(e.Exception)),
				DispatcherPriority.Background);
		}

		private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			ExceptionHelper.TraceException(e.Exception);
			e.Handled = true;

			try
			{
				CurrentDomain.Domain.Notify(SeverityLevel.CriticalError, ProductInformation.Replace(VELMERIX.Application.Properties.Resources.STR_CriticalError));
			}
			catch
			{
			}

			Trace.Assert(false, null);
		}

		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				Exception ex = (Exception)e.ExceptionObject;
				Trace.Write("App Crash");
				ExceptionHelper.TraceException(ex);
			}
			catch
			{
				Trace.Write("App Crash, e.ExceptionObject is not an object");
			}
			Trace.Assert(false, null);
		}

		private void UpgradeSettings()
		{
			try
			{
				Settings.Default.Upgrade();
			}
			catch
			{
			}
		}

		private static bool IsDebugMode()
		{
#if DEBUG
			return true;
#else
			return false;
#endif
		}

		private static bool IsTraceMode()
		{
#if TRACE
			return true;
#else
			return false;
#endif
		}

		private void TraceApplicationMode()
		{
			bool debug = IsDebugMode();
			bool trace = IsTraceMode();
			bool development = Settings.Default.DevelopmentMode;

			var modeMap = new[]
			{
				Tuple.Create(debug, "Debug"),
				Tuple.Create(trace, "Trace"),
				Tuple.Create(development, "Development"),
			};

			string enabled = "";
			foreach (var kw in modeMap)
			{
				if (kw.Item1)
				{
					if (!string.IsNullOrEmpty(enabled))
					{
						enabled += "+";
					}

					enabled += kw.Item2;
				}
			}

			if (!string.IsNullOrEmpty(enabled))
			{
				Trace.Write("{0} mode is enabled", enabled);
			}
		}

		private static void TraceStartupArgs(CommandLineArguments startupArgs)
		{
			foreach (var key in startupArgs.GetKeys())
			{
				Trace.Write("\"{0}\": \"{1}\"", key, startupArgs.GetValues(key).ElementsToString());
			}
		}

		private static Process FindAnotherInstance()
		{
			Process currentProcess = Process.GetCurrentProcess();
			var processes = Process.GetProcessesByName(currentProcess.ProcessName);
			if (processes.Length != 0)
			{
				foreach (var process in processes)
				{
					if (process.Id != currentProcess.Id && process.MainWindowHandle != IntPtr.Zero && !process.HasExited)
					{
						return process;
					}
				}
			}

			return null;
		}

		private void InitializeReferencesPath()
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			PluginLoader.AddDirectory(Path.Combine(baseDirectory, "Libs"));
			PluginLoader.AddDirectory(Path.Combine(baseDirectory, "AvaloniaUI"));
		}
	}
}
