using System;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Portable;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// The running program's domain, as the rest of the application reaches it.
	/// </summary>
	public static class CurrentDomain
	{
		public static Domain Domain { get; private set; }

		/// <summary>
		/// The dispatcher of the thread that activated the domain (the UI thread).
		/// </summary>
		public static Dispatcher Dispatcher => Domain.Dispatcher;

		public static ApplicationMode ApplicationMode { get; private set; } = ApplicationMode.Monitor;

		public static bool IsPortablePlayer => ApplicationMode == ApplicationMode.PortablePlayer;

		public static bool IsDevelopmentMode => Settings.Default.DevelopmentMode;

		public static DomainRegistry Registry { get; } = new DomainRegistry();

		/// <summary>
		/// The command line the application started with; the window service navigates by its
		/// -channel keys once the main frame is open.
		/// </summary>
		public static CommandLineArguments StartupArgs { get; private set; }

		/// <summary>
		/// Data contracts that are saved with the domain's data but belong to no service.
		/// </summary>
		public static WindowService Persistent => ResolveService<WindowService>();

		/// <summary>
		/// The user's persistent data: a file in the user's roaming application data.
		/// </summary>
		private static string PersistentDataPath => Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			ProductInformation.Replace("$(ProductNameMonitor)"),
			ProductInformation.Replace("$(ProductNameMonitor).config"));

		public static T ResolveService<T>() where T : class
		{
			return Domain.ResolveService<T>();
		}

		/// <summary>
		/// Paths before the first key (exported files, archive folders) start the portable player,
		/// which loads them once the resources service is active.
		/// </summary>
		public static void ActivateDomain(IApplication application, CommandLineArguments startupArgs)
		{
			StartupArgs = startupArgs;
			string[] paths = startupArgs.GetValues(string.Empty).ToArray();
			ApplicationMode = paths.Length > 0 ? ApplicationMode.PortablePlayer : ApplicationMode.Monitor;
			Domain = new Domain(application, PersistentDataPath);
			Domain.Activate();
			PortableFileLoader.Load(paths);
		}

		public static void DeactivateDomain()
		{
			Domain.Deactivate();
		}

		/// <summary>
		/// Deletes the user's saved data; the next start begins with the defaults (and the
		/// administrator's configuration).
		/// </summary>
		public static void ClearPersistentData()
		{
			if (File.Exists(PersistentDataPath))
			{
				File.Delete(PersistentDataPath);
			}
		}
	}
}
