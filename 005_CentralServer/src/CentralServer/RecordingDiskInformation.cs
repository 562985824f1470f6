/*
 * Describes one recording disk: path, total and free space as int megabytes, disk type and a list
 * of writing modes.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class RecordingDiskInformation
	{
		private string _path;
		/// <summary>
		/// An int holds up to 2147483647 MB; free and total space are stored without checking that
		/// free does not exceed total.
		/// </summary>
		private int _totalSpaceMB;
		private int _freeSpaceMB;
		private DiskTypes _diskType;
		private List<StorageDirectoryWritingMode> _writingModes;

		public string Path
		{
			get
			{
				return this._path;
			}
			set
			{
				this._path = value;
			}
		}
		
		public int TotalSpaceMB
		{
			get
			{
				return this._totalSpaceMB;
			}
			set
			{
				this._totalSpaceMB = value;
			}
		}
		
		public int FreeSpaceMB
		{
			get
			{
				return this._freeSpaceMB;
			}
			set
			{
				this._freeSpaceMB = value;
			}
		}
		
		public DiskTypes DiskType
		{
			get
			{
				return this._diskType;
			}
			set
			{
				this._diskType = value;
			}
		}
		
		public List<StorageDirectoryWritingMode> WritingModes
		{
			get
			{
				return this._writingModes;
			}
			set
			{
				this._writingModes = value;
			}
		}

		public RecordingDiskInformation()
		{
		}
	}
}
