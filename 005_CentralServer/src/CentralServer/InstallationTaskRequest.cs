namespace CentralServer
{
	/// <summary>
	/// Request for installation package installation on a server
	/// </summary>
	public class InstallationTaskRequest
	{
		private int _objectId;
		private System.Version _targetVersion;
		private int _targetArhitecture;
		private InstallationTaskCommands _command;
		private InstallationPackages _packageType;

		/// <summary>
		/// Id of the server to install to
		/// </summary>
		public int ObjectId
		{
			get
			{
				return this._objectId;
			}
			set
			{
				this._objectId = value;
			}
		}

		/// <summary>
		/// Target VMS version
		/// </summary>
		public System.Version TargetVersion
		{
			get
			{
				return this._targetVersion;
			}
			set
			{
				this._targetVersion = value;
			}
		}
		
		/// <summary>
		/// Target VMS arhitecture
		/// </summary>
		public int TargetArhitecture
		{
			get
			{
				return this._targetArhitecture;
			}
			set
			{
				this._targetArhitecture = value;
			}
		}
		
		/// <summary>
		/// What to do with package
		/// </summary>
		public InstallationTaskCommands Command
		{
			get
			{
				return this._command;
			}
			set
			{
				this._command = value;
			}
		}
		
		/// <summary>
		/// Type of the package
		/// </summary>
		public InstallationPackages PackageType
		{
			get
			{
				return this._packageType;
			}
			set
			{
				this._packageType = value;
			}
		}

		/// <summary>
		/// Defaults to version 0.0 and the Download command.
		/// </summary>
		public InstallationTaskRequest()
		{
			// new Version() leaves Build and Revision at -1, and Fill passes those values on
			// unchanged.
			this._targetVersion = new System.Version();
			this._command = InstallationTaskCommands.Download;
		}

		/// <summary>
		/// Writes into the native request: command at offset 0, object id at 4, version at 8,
		/// architecture at 16, package type at 20.
		/// </summary>
		internal unsafe void Fill(Installation.CInstallationTaskRequest* Request)
		{
			*(int*)((byte*)Request + 4) = this._objectId;
			int revision = this._targetVersion.Revision;
			int build = this._targetVersion.Build;
			int minor = this._targetVersion.Minor;
			int major = this._targetVersion.Major;
			// The version struct fills offsets 8 through 15, so architecture starts at 16.
			Module1.SetProductVersion((Installation.CProductVersion*)((byte*)Request + 8), major, minor, build, revision);
			*(int*)((byte*)Request + 16) = this._targetArhitecture;
			*(int*)Request = (int)this._command;
			*(int*)((byte*)Request + 20) = (int)this._packageType;
		}
	}
}
