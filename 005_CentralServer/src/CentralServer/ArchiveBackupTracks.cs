/*
 * Data holder for a set of archive servers and their tracks; ArchiveTrack.ServerId is an int like
 * Server.Id, but nothing here links or checks the two.
 */
namespace CentralServer
{
	using System.Collections.Generic;

	public class ArchiveBackupTracks
	{
		private List<ArchiveBackupTracks.Server> _servers;
		private List<ArchiveBackupTracks.ArchiveTrack> _archiveTracks;

		/// <summary>
		/// Archive servers
		/// </summary>
		public List<ArchiveBackupTracks.Server> Servers
		{
			get
			{
				return this._servers;
			}
			set
			{
				this._servers = value;
			}
		}
		
		/// <summary>
		/// Archive tracks
		/// </summary>
		public List<ArchiveBackupTracks.ArchiveTrack> ArchiveTracks
		{
			get
			{
				return this._archiveTracks;
			}
			set
			{
				this._archiveTracks = value;
			}
		}

		/// <summary>
		/// Both lists start empty rather than null, so callers can Add at once; the setters still
		/// accept null.
		/// </summary>
		public ArchiveBackupTracks()
		{
			this._servers = new List<ArchiveBackupTracks.Server>();
			this._archiveTracks = new List<ArchiveBackupTracks.ArchiveTrack>();
		}

		/// <summary>
		/// Record of one server: a numeric Id, a connection string and a display title, all stored
		/// as given.
		/// </summary>
		public class Server
		{
			private int _id;
			private string _connectionData;
			private string _title;

			public int Id
			{
				get
				{
					return this._id;
				}
				set
				{
					this._id = value;
				}
			}
			
			public string ConnectionData
			{
				get
				{
					return this._connectionData;
				}
				set
				{
					this._connectionData = value;
				}
			}
			
			public string Title
			{
				get
				{
					return this._title;
				}
				set
				{
					this._title = value;
				}
			}

			public Server()
			{
			}
		}

		/// <summary>
		/// One track: a string Id and Title plus the int ServerId of its owner; duplicate ids and
		/// unknown server ids are stored unchanged.
		/// </summary>
		public class ArchiveTrack
		{
			private string _title;
			private string _id;
			private int _serverId;

			public string Title
			{
				get
				{
					return this._title;
				}
				set
				{
					this._title = value;
				}
			}
			
			public string Id
			{
				get
				{
					return this._id;
				}
				set
				{
					this._id = value;
				}
			}
			
			public int ServerId
			{
				get
				{
					return this._serverId;
				}
				set
				{
					this._serverId = value;
				}
			}

			public ArchiveTrack()
			{
			}
		}
	}
}
