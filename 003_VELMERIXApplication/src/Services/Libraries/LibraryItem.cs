using System;
using System.IO;
using Quanelin.Export;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Libraries
{
	/// <summary>
	/// One exported file or folder of the library, with the state of its export (Completion from
	/// 0 to 1, Status: Done, still Pending, or a negative error code).
	/// </summary>
	public class LibraryItem : NotifyPropertyChanged
	{
		private double _completion;
		private ulong _size;
		private ExportManagerItemStatus _status;

		public LibraryItem(string path, ExportManagerItemType type, DateTime creationTime, bool isCompleted)
		{
			Path = path;
			Title = System.IO.Path.GetFileName(path);
			Type = type;
			CreationTime = creationTime;
			_status = isCompleted ? ExportManagerItemStatus.Done : ExportManagerItemStatus.Pending;
			_completion = isCompleted ? 1 : 0;
			if (isCompleted)
			{
				UpdateSize();
			}
		}

		/// <summary>
		/// Raised before the item leaves the library, so a running export can stop.
		/// </summary>
		public event EventHandler Removing;

		public string Path { get; private set; }

		public string Title { get; private set; }

		public ExportManagerItemType Type { get; private set; }

		public DateTime CreationTime { get; private set; }

		public double Completion
		{
			get { return _completion; }
			set { SetProperty(ref _completion, value); }
		}

		public ulong Size
		{
			get { return _size; }
			set { SetProperty(ref _size, value); }
		}

		/// <summary>
		/// Setting Done (None) completes the item.
		/// </summary>
		public ExportManagerItemStatus Status
		{
			get { return _status; }
			set
			{
				if (!SetProperty(ref _status, value))
				{
					return;
				}
				RaisePropertyChanged(nameof(IsCompleted));
				RaisePropertyChanged(nameof(IsFailed));
			}
		}

		public bool IsCompleted => _status != ExportManagerItemStatus.Pending;

		public bool IsFailed => _status < 0;

		public bool IsFile => Type.IsFile();

		/// <summary>
		/// A running export is removed too (it is stopped through Removing).
		/// </summary>
		public bool CanDelete => true;

		/// <summary>
		/// Compares the extension of the item's path, ignoring case; the given one starts with a dot.
		/// </summary>
		public bool CompareExtension(string extension)
		{
			return string.Equals(System.IO.Path.GetExtension(Path), extension, StringComparison.OrdinalIgnoreCase);
		}

		internal void OnRemoving()
		{
			Removing?.Invoke(this, EventArgs.Empty);
		}

		private void UpdateSize()
		{
			var file = new FileInfo(Path);
			if (file.Exists)
			{
				_size = (ulong)file.Length;
			}
		}
	}
}
