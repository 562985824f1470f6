// Stand-in for the native archive reader, which is not in the tree: a host that is an existing file
// or folder of this machine is served as a local archive, connected with no user. Each file (the
// file itself, or each file at the top of the folder) is one channel titled by its name, with one
// archive track; the archive's identifier follows from the path. It reads no recordings from the
// files: its archive answers as the server's does, with no data.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace VMSServer
{
	public sealed partial class Server
	{
		private static readonly ConcurrentDictionary<string, Server> s_archives = new ConcurrentDictionary<string, Server>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The archive of the file or folder at path, or null when there is none.</summary>
		private static Server FindArchive(string path)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path) && !Directory.Exists(path))
				return null;
			return s_archives.GetOrAdd(Path.GetFullPath(path), fullPath => new Server(ArchiveSettings(fullPath)) { IsArchive = true });
		}

		/// <summary>An archive connects with no user.</summary>
		private bool IsArchive { get; set; }

		private static ServerSettings ArchiveSettings(string path)
		{
			Guid id;
			using (MD5 md5 = MD5.Create())
				id = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(path.ToUpperInvariant())));
			string title = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
			var settings = new ServerSettings
			{
				Host = path,
				Version = s_instance.Value.Version,
				CentralServer = new CentralServerSettings { Id = id, Title = title }
			};
			settings.Resources.Servers.Add(JObject.FromObject(new { Id = 1, ResourceVersion = 1, FolderId = 0, Title = title, ResourceType = 1, ChangeType = 0 }));
			string[] files = File.Exists(path) ? new[] { path } : Directory.GetFiles(path).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToArray();
			for (int i = 0; i < files.Length; i++)
			{
				int channelId = 100 + i;
				string name = Path.GetFileName(files[i]);
				string channelGuid = "file-" + i;
				settings.Resources.Channels.Add(JObject.FromObject(new
				{
					Id = channelId, ResourceVersion = 1, FolderId = 0, Title = name, ResourceType = 20, ChangeType = 0, SystemId = channelGuid,
					Permissions = 8200, PermissionsHigh = 0, Status = 1, ReplicationSource = 0
				}));
				settings.Resources.ArchiveTracks.Add(JObject.FromObject(new
				{
					Channel = new { ServerId = 1, DomainId = id.ToString(), ChannelGuid = channelGuid }, ChannelId = channelId,
					Type = 0, Title = name, Streams = 1, Operational = 1, Duration = 0.0
				}));
			}
			return settings;
		}
	}
}
