using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Quanelin.Export;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Libraries.DataContracts;
using VELMERIX.Common;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Services.Libraries
{
	/// <summary>
	/// The library of exported files: what lies in the folder the user's settings name
	/// (DefaultPath) and what the application exported in this run, newest kept by the view. It
	/// keeps the folder and the snapshot export settings in the domain's persistent data.
	/// </summary>
	public class LibraryService : PersistentDomainService
	{
		private LibraryServicePersistentDataContract _data = new LibraryServicePersistentDataContract();

		public LibraryService()
		{
			Items = new BindingCollection<LibraryItem>();
		}

		public BindingCollection<LibraryItem> Items { get; private set; }

		/// <summary>
		/// The library's folder; by default the product's folder in the user's documents. Setting
		/// another folder lists its files instead.
		/// </summary>
		public string DefaultPath
		{
			get
			{
				return string.IsNullOrEmpty(_data.DefaultPath)
					? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ProductInformation.ProductName)
					: _data.DefaultPath;
			}
			set
			{
				if (_data.DefaultPath == value)
				{
					return;
				}

				string oldFolder = DefaultPath;
				_data.DefaultPath = value;
				RaisePropertyChanged(nameof(DefaultPath));
				OnPersistentDataChanged();
				Refresh(oldFolder);
			}
		}

		/// <summary>
		/// Whether exports go into DefaultPath without asking for a destination.
		/// </summary>
		public bool UseDefaultPath
		{
			get { return _data.UseDefaultPath; }
			set
			{
				if (_data.UseDefaultPath == value)
				{
					return;
				}

				_data.UseDefaultPath = value;
				RaisePropertyChanged(nameof(UseDefaultPath));
				OnPersistentDataChanged();
			}
		}

		/// <summary>
		/// The settings snapshots are exported with; a set value is kept as it is.
		/// </summary>
		public SnapshotExportSettings DefaultSnapshotExportSettings
		{
			get { return _data.DefaultSnapshotExportSettings ?? (_data.DefaultSnapshotExportSettings = new SnapshotExportSettings()); }
			set
			{
				_data.DefaultSnapshotExportSettings = value;
				RaisePropertyChanged(nameof(DefaultSnapshotExportSettings));
				OnPersistentDataChanged();
			}
		}

		/// <summary>
		/// The settings video is exported with; a set value is kept as it is.
		/// </summary>
		public VideoExportSettings DefaultVideoExportSettings
		{
			get { return _data.DefaultVideoExportSettings ?? (_data.DefaultVideoExportSettings = new VideoExportSettings()); }
			set
			{
				_data.DefaultVideoExportSettings = value;
				RaisePropertyChanged(nameof(DefaultVideoExportSettings));
				OnPersistentDataChanged();
			}
		}

		public override void Activate()
		{
			Refresh(null);
		}

		/// <summary>
		/// Adds a file (or folder) the application exports, or replaces the item of the same path.
		/// An item not completed yet is completed by setting its Status.
		/// </summary>
		public LibraryItem AddItem(string path, bool isCompleted)
		{
			var item = new LibraryItem(path, GetItemType(path), DateTime.Now, isCompleted);
			RemoveItemOf(path);
			Items.Add(item);
			return item;
		}

		/// <summary>
		/// Exports the archive track's picture at time into the library under the snapshot settings:
		/// the sample the server's archive gives for that time. A request the archive cannot answer
		/// is traced.
		/// </summary>
		public void ExportSnapshot(ArchiveTrack track, DateTime time, SnapshotExportSettings settings)
		{
			var provider = new ArchiveSampleProvider();
			provider.RequestSample((cookie, status, image, imageTime) =>
			{
				provider.Dispose();
				if (status != Quanelin.ArchiveSampleProviderResultStatus.Successful)
				{
					Trace.Write("{0} ({1}): {2}", track.FullTitle, time, CentralServer.CSException.GetErrorMessage((int)status, false));
					return;
				}
				ExportSnapshotCommandBase.ExportSnapshot(this, () => (BitmapSource)image, track.FullTitle, imageTime, settings);
			}, track, time);
		}

		/// <summary>
		/// Removes the item from the library and deletes its file or folder.
		/// </summary>
		public void RemoveItem(LibraryItem item)
		{
			item.OnRemoving();
			Items.Remove(item);

			try
			{
				if (Directory.Exists(item.Path))
				{
					Directory.Delete(item.Path, true);
				}
				else if (File.Exists(item.Path))
				{
					File.Delete(item.Path);
				}
			}
			catch (Exception ex)
			{
				Trace.Write(ex);
			}
		}

		/// <summary>
		/// Copies the files of the items into the destination folder, under free names. The
		/// portable player and the watermark validator are programs outside this application:
		/// they are not copied.
		/// </summary>
		public void CopyItems(IList<LibraryItem> items, string destination, bool appendWatermarkValidator, bool copyPortablePlayer32, bool copyPortablePlayer64)
		{
			Directory.CreateDirectory(destination);
			foreach (var item in items.Where(x => x.IsFile && File.Exists(x.Path)))
			{
				File.Copy(item.Path, GetNonexistentPath(Path.Combine(destination, Path.GetFileName(item.Path))));
			}
		}

		/// <summary>
		/// Fills a file name mask: $(StreamTitle) with the title (characters a file name cannot
		/// hold become '_'), $(Year), $(Month), $(Day), $(Hour), $(Minute), $(Second) and
		/// $(Millisecond) with the local time of <paramref name="time"/>.
		/// </summary>
		public static string FormatPatternString(string pattern, string title, DateTime time)
		{
			if (time.Kind == DateTimeKind.Utc)
			{
				time = time.ToLocalTime();
			}

			var invalid = Path.GetInvalidFileNameChars();
			var fileTitle = new string((title ?? string.Empty).Select(x => invalid.Contains(x) ? '_' : x).ToArray());

			return pattern
				.Replace("$(StreamTitle)", fileTitle)
				.Replace("$(Year)", time.ToString("yyyy"))
				.Replace("$(Month)", time.ToString("MM"))
				.Replace("$(Day)", time.ToString("dd"))
				.Replace("$(Hour)", time.ToString("HH"))
				.Replace("$(Minute)", time.ToString("mm"))
				.Replace("$(Second)", time.ToString("ss"))
				.Replace("$(Millisecond)", time.ToString("fff"));
		}

		/// <summary>
		/// The path itself when nothing is there, else the first free "name (N).ext" beside it.
		/// </summary>
		public static string GetNonexistentPath(string path)
		{
			if (!File.Exists(path) && !Directory.Exists(path))
			{
				return path;
			}

			string directory = Path.GetDirectoryName(path);
			string name = Path.GetFileNameWithoutExtension(path);
			string extension = Path.GetExtension(path);
			for (int i = 1; ; i++)
			{
				string candidate = Path.Combine(directory, string.Format("{0} ({1}){2}", name, i, extension));
				if (!File.Exists(candidate) && !Directory.Exists(candidate))
				{
					return candidate;
				}
			}
		}

		/// <summary>
		/// Creates the folder the file of the path goes into.
		/// </summary>
		public static void CreatePath(string path)
		{
			string directory = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(directory))
			{
				Directory.CreateDirectory(directory);
			}
		}

		protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
		{
			var storage = new DataContractsStorage();
			if (groups.HasFlag(PersistentDataGroup.Settings))
			{
				storage.Add(_data);
			}

			return storage;
		}

		protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			var data = groups.HasFlag(PersistentDataGroup.Settings) ? storage.Get<LibraryServicePersistentDataContract>() : null;
			if (data != null)
			{
				_data = data;
			}
		}

		/// <summary>
		/// Lists the files and folders of DefaultPath in place of those of the old folder; items
		/// exported elsewhere stay.
		/// </summary>
		private void Refresh(string oldFolder)
		{
			if (oldFolder != null)
			{
				foreach (var item in Items.Where(x => IsInFolder(x.Path, oldFolder)).ToList())
				{
					Items.Remove(item);
				}
			}

			string folder = DefaultPath;
			if (!Directory.Exists(folder))
			{
				return;
			}

			foreach (var entry in new DirectoryInfo(folder).EnumerateFileSystemInfos())
			{
				if (Items.Any(x => string.Equals(x.Path, entry.FullName, StringComparison.OrdinalIgnoreCase)))
				{
					continue;
				}

				Items.Add(new LibraryItem(entry.FullName, GetItemType(entry.FullName), entry.CreationTime, true));
			}
		}

		private static bool IsInFolder(string path, string folder)
		{
			return string.Equals(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
		}

		private void RemoveItemOf(string path)
		{
			foreach (var item in Items.Where(x => string.Equals(x.Path, path, StringComparison.OrdinalIgnoreCase)).ToList())
			{
				Items.Remove(item);
			}
		}

		private static ExportManagerItemType GetItemType(string path)
		{
			if (Directory.Exists(path))
			{
				return ExportManagerItemType.FileDirectory;
			}

			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg":
				case ".png":
				case ".bmp":
					return ExportManagerItemType.Image;
				case ".avi":
				case ".mp4":
				case ".mkv":
					return ExportManagerItemType.FileVideo;
				case ".csv":
					return ExportManagerItemType.FileCsv;
				case ".wav":
				case ".mp3":
					return ExportManagerItemType.FileAudio;
				default:
					return ExportManagerItemType.File;
			}
		}
	}
}
