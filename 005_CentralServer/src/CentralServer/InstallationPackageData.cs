namespace CentralServer
{
	using System;

	/// <summary>
	/// Contains info about installation package
	/// </summary>
	public class InstallationPackageData
	{
		private string _path;
		private string _fileHash;
		private string _version;
		private string _originalFileName;

		/// <summary>
		/// Package full path
		/// </summary>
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

		/// <summary>
		/// Hash for the package
		/// </summary>
		public string FileHash
		{
			get
			{
				return this._fileHash;
			}
			set
			{
				this._fileHash = value;
			}
		}

		/// <summary>
		/// Version of the package
		/// </summary>
		public string Version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		/// <summary>
		/// Original file name
		/// </summary>
		public string OriginalFileName
		{
			get
			{
				return this._originalFileName;
			}
			set
			{
				this._originalFileName = value;
			}
		}

		public InstallationPackageData()
		{
		}

		/// <summary>
		/// Copies four wide strings from a native item laid out as consecutive 4-byte pointers:
		/// path, hash, version, file name.
		/// </summary>
		internal unsafe InstallationPackageData(CInstallationPackageData.CItem* Item)
		{
			// Every slot must be non-null, since each is read as a zero-terminated string.
			char* path = *(char**)Item;
			this._path = new string(path);
			char* fileHash = *(char**)((byte*)Item + 4);
			this._fileHash = new string(fileHash);
			char* version = *(char**)((byte*)Item + 8);
			this._version = new string(version);
			char* originalFileName = *(char**)((byte*)Item + 12);
			this._originalFileName = new string(originalFileName);
		}
	}
}
