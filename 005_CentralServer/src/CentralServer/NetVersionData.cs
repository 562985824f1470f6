namespace CentralServer
{
	using System;

	/// <summary>
	/// Contains information about .Net Framework versions installed on the computer
	/// </summary>
	public class NetVersionData
	{
		/// <summary>
		/// Release number of the installed 4.x runtime; 0 means none is installed.
		/// </summary>
		private int _v4xxReleaseVersion;

		/// <summary>
		/// Version 4.*, 0-no versions installed
		/// </summary>
		public int V4xxReleaseVersion
		{
			get
			{
				return this._v4xxReleaseVersion;
			}
			set
			{
				this._v4xxReleaseVersion = value;
			}
		}

		/// <summary>
		/// Determined whether specified .Net framework version is installed
		/// </summary>
		public bool IsInstalled(NetVersionData.Version v)
		{
			// Compares that release number with the minimum for v; with 0, each check is expected
			// to report false.
			return Module1.IsDotNetReleaseAtLeast((NetVersions.Enum)v, (uint)this._v4xxReleaseVersion);
		}

		public NetVersionData()
		{
		}

		/// <summary>
		/// .Net Framework version
		/// </summary>
		public enum Version
		{
			/// <summary>
			/// Starts at 1, so 0 names no version; the values are passed as NetVersions.Enum and
			/// must stay in step with it.
			/// </summary>
			Net45 = 1,
			Net451,
			Net452,
			Net46,
			Net461,
			Net462,
			Net47,
			Net471,
			Net472,
			Net48
		}
	}
}
