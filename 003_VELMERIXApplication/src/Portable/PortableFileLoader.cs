/*
 * Turns command-line paths into servers registered with the ResourcesService. Each path is
 * resolved to a full path. A file becomes a portable server that shuffles its resources. A folder
 * becomes a portable server, plus a local-archive server when it holds a readable top-level
 * Sources.SRCS.lxa index. All servers share one extension GUID but differ in connection flags;
 * each takes the path as Host and is added with Connect set. Any exception while handling one path
 * is swallowed, so the remaining paths still load.
 */
using System;
using System.IO;
using System.Linq;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using Quanelin;
using VELMERIX.Application.Properties;
using VELMERIX.Common;

namespace VELMERIX.Application.Portable
{
	public class PortableFileLoader
	{
        static readonly Guid LocalArchiveServerExtension = new Guid("3611197B-4BBC-4A1D-89A9-108F61F52420");

		private PortableFileLoader()
		{
		}

		internal static void Load(string[] args)
		{
			var loader = new PortableFileLoader();

			foreach (var file in args)
				loader.Load(file);
		}

		private void Load(string path)
		{
			try
			{
				var fullPath = Path.GetFullPath(path);

				// LoadFile receives the path as given, not the resolved full path. A relative
				// argument therefore stays relative in the server's Host and Title.
				if (File.Exists(fullPath))
					LoadFile(path);

				if (Directory.Exists(fullPath))
					ProcessFolder(fullPath);
			}
			catch
			{
			}
		}

		private void ProcessFolder(string path)
		{
			// The archive server is added before the folder server, so an archive folder yields
			// two servers. An index that cannot be opened only skips the archive server.
			if (GetArchiveIndexPath(path) != null)
				if (ValidateArchive(path, out _))
					LoadArchive(path);

			LoadFolder(path);
		}

		public static string GetArchiveIndexPath(string path)
		{
			// Returns null when the folder has no index file at its top level; subfolders are not
			// searched.
			return Directory.EnumerateFiles(path, "Sources.SRCS.lxa", SearchOption.TopDirectoryOnly).SingleOrDefault();
		}

		/// <summary>
		/// On success, message is null; on failure, it holds a localized reason. The index is
		/// looked up again here, so callers pass only the folder.
		/// </summary>
		public static bool ValidateArchive(string path, out string message)
		{
			var archiveIndexPath = GetArchiveIndexPath(path);
			if (archiveIndexPath == null)
			{
				message = Resources.STR_PortableFileLoader_The_folder_contains_no_archive;
				return false;
			}

			if (!CheckArchiveAccess(archiveIndexPath))
			{
				message = Resources.STR_PortableFileLoader_The_archive_is_in_use;
				return false;
			}

			message = null;
			return true;
		}

		public static bool CheckArchiveAccess(string path)
		{
			try
			{
				// The open requests read access while letting others read and write. Any failure
				// returns false and is reported as the archive being in use, including a missing
				// file.
				using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					return true;
			}
			catch
			{
				return false;
			}
		}

		public static void LoadArchive(string path)
		{
			var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			var server = resourcesService.CreateServer(LocalArchiveServerExtension, DomainConnectionFlags.LocalArchive);
			// The title is the last segment before the first empty one that follows a non-empty segment. For example,
			// "D:\Rec\Cam1\" splits into D:, Rec, Cam1 and an empty segment, giving "Cam1".
			server.Title = path.Split('\\').SkipWhile(string.IsNullOrEmpty).TakeWhile(x => !string.IsNullOrEmpty(x)).Last();
			server.Host = path;
			server.Connect = true;
			resourcesService.AddServer(server, true);
		}

		public static void LoadFile(string path)
		{
			var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			var server = resourcesService.CreateServer(LocalArchiveServerExtension, DomainConnectionFlags.Portable);
			// The title is the file name with its extension. ShuffleResources is set only for
			// single files.
			server.Title = Path.GetFileName(path);
			server.Host = path;
			server.Connect = true;
			server.ShuffleResources = true;
			resourcesService.AddServer(server, true);
		}

		public static void LoadFolder(string path)
		{
			var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			var server = resourcesService.CreateServer(LocalArchiveServerExtension, DomainConnectionFlags.Portable);
			// Uses the same title rule as LoadArchive. A path with no non-empty segment makes Last
			// throw, and Load's catch absorbs that.
			server.Title = path.Split('\\').SkipWhile(string.IsNullOrEmpty).TakeWhile(x => !string.IsNullOrEmpty(x)).Last();
			server.Host = path;
			server.Connect = true;
			resourcesService.AddServer(server, true);
		}
	}
}
