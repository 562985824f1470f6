// Stand-in for the product's server: the domain object and the request sessions the client holds
// as native interface pointers (COM-style; the client releases them with Marshal.Release). The
// configuration lists, archive tracks, counter readings and control panel values come from the
// settings file, a bookmark search finds its alert bookmarks; it holds no recordings, so archive,
// video, audit and other search requests get an empty result through the same reply path; and it
// reports no valid licence, only the expired one of its settings.
using System;
using System.Runtime.InteropServices;

namespace VMSServer
{
	/// <summary>The requests the server answers with an empty result.</summary>
	public enum RequestKind
	{
		Archive,
		Video,
		Counter,
		Audit,
		Search,
		DataProvider,
		ControlPanel,
		Configuration,
		Status
	}

	[ComVisible(true)]
	[Guid("5d3c8f4e-2a71-4b0e-9c36-81f0d2a6b7e1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDomain
	{
		/// <summary>OK, or the refusal's code; the user and password authorize, authToken is not asked for.</summary>
		int Connect(string host, string user, string password, string authToken);

		void Disconnect();

		/// <summary>A ConnectionState value.</summary>
		int GetState();

		Guid GetCentralServerId();

		/// <summary>Its features (the client's ServerFeatures bits); none before the connection is up.</summary>
		int GetFeatures();

		/// <summary>The list as a VARIANT at reply; E_WAIT_CONNECTION before the connection is up.</summary>
		int GetResources(ResourceList list, IntPtr reply);

		/// <summary>What the server sends once connected (EventList), as a VARIANT at reply.</summary>
		int GetEvents(EventList list, IntPtr reply);

		/// <summary>An empty result as a VARIANT at reply.</summary>
		int Request(RequestKind kind, IntPtr reply);

		/// <summary>
		/// The streams (ArchiveTrackStreams bits) among streams that the archive holds of the track
		/// of the channel with channelGuid, as a VARIANT at reply.
		/// </summary>
		int GetArchiveStreams(string channelGuid, int streams, IntPtr reply);

		/// <summary>
		/// Its licence, expired (Server.GetExpiredLicense), as a list of one record at reply; else no
		/// licence (an empty list) and E_INVALID_LICENSE: it reports no valid licence.
		/// </summary>
		int GetLicenses(IntPtr reply);

		IRequestSession CreateRequestSession(RequestKind kind);
	}

	[ComVisible(true)]
	[Guid("9a0e6b21-7c4d-4f58-8e13-c2b5d90f4a36")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRequestSession
	{
		/// <summary>Sends the request; the (empty) result is a VARIANT at reply.</summary>
		int Send(IntPtr reply);

		/// <summary>Where a reader's next Send starts (an OLE automation date).</summary>
		void Seek(double time);

		/// <summary>
		/// A report of one counter: its readings from from through the day to grouped by interval, as a
		/// VARIANT at reply; only those on weekDays and within fromTime to toTime (day fractions).
		/// </summary>
		int SendCounterReport(int channelId, int deviceCounterId, double from, double to, int interval, int firstDayOfWeek, int weekDays, double fromTime, double toTime, IntPtr reply);

		/// <summary>
		/// The values of a control panel's items (item id, then the fields of its value in the
		/// settings), as a VARIANT at reply.
		/// </summary>
		int SendControlPanelValues(int panelId, IntPtr reply);

		/// <summary>
		/// A bookmark search: the alert bookmarks that match (see Domain.SearchAlertBookmarks), as
		/// a VARIANT of records at reply.
		/// </summary>
		int SearchBookmarks(long bookmarkId, int[] channels, double from, double to, IntPtr reply);

		void Cancel();
	}

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class Domain : IDomain
	{
		private readonly Connection _connection;

		public Domain(IConnectionHandler handler)
		{
			_connection = new Connection(handler);
		}

		/// <summary>A session over a connection made elsewhere (an administration session).</summary>
		public Domain(Connection connection)
		{
			_connection = connection;
		}

		public int Connect(string host, string user, string password, string authToken)
		{
			_connection.Host = host;
			_connection.User = user;
			_connection.Password = password;
			return _connection.Connect();
		}

		public void Disconnect()
		{
			_connection.Disconnect();
		}

		public int GetState()
		{
			return (int)_connection.State;
		}

		public Guid GetCentralServerId()
		{
			return _connection.Server?.CentralServerId ?? Guid.Empty;
		}

		public int GetFeatures()
		{
			return _connection.Server?.Features ?? 0;
		}

		public int GetResources(ResourceList list, IntPtr reply)
		{
			return Answer(server => server.GetResources(list), reply);
		}

		public int Request(RequestKind kind, IntPtr reply)
		{
			return Answer(server => new object[0], reply);
		}

		public int GetArchiveStreams(string channelGuid, int streams, IntPtr reply)
		{
			return Answer(server => server.GetArchiveStreams(channelGuid, streams), reply);
		}

		internal int GetCounterReport(int channelId, int deviceCounterId, double from, double to, int interval, int firstDayOfWeek, int weekDays, double fromTime, double toTime, IntPtr reply)
		{
			return Answer(server => server.GetVcaCounterReport(channelId, deviceCounterId, from, to, interval, firstDayOfWeek, weekDays, fromTime, toTime), reply);
		}

		internal int GetControlPanelValues(int panelId, IntPtr reply)
		{
			return Answer(server => server.GetControlPanelValues(panelId), reply);
		}

		/// <summary>What answer gives of the server, as a VARIANT at reply; E_WAIT_CONNECTION before the connection is up.</summary>
		private int Answer(Func<Server, object> answer, IntPtr reply)
		{
			Server server = _connection.Server;
			if (server == null)
				return ResultCodes.WaitConnection;
			Server.Reply(answer(server), reply);
			return ResultCodes.OK;
		}

		public int GetLicenses(IntPtr reply)
		{
			object[] license = _connection.Server?.GetExpiredLicense();
			Server.Reply(license == null ? new object[0] : new object[] { license }, reply);
			return license == null ? ResultCodes.InvalidLicense : ResultCodes.OK;
		}

		public IRequestSession CreateRequestSession(RequestKind kind)
		{
			return new RequestSession(this, kind);
		}
	}

	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class RequestSession : IRequestSession
	{
		private readonly Domain _domain;

		private readonly RequestKind _kind;

		internal RequestSession(Domain domain, RequestKind kind)
		{
			_domain = domain;
			_kind = kind;
		}

		public int Send(IntPtr reply)
		{
			return _domain.Request(_kind, reply);
		}

		/// <summary>The archive holds no samples, so a Send after it answers the same.</summary>
		public void Seek(double time)
		{
		}

		public int SendCounterReport(int channelId, int deviceCounterId, double from, double to, int interval, int firstDayOfWeek, int weekDays, double fromTime, double toTime, IntPtr reply)
		{
			return _domain.GetCounterReport(channelId, deviceCounterId, from, to, interval, firstDayOfWeek, weekDays, fromTime, toTime, reply);
		}

		public int SendControlPanelValues(int panelId, IntPtr reply)
		{
			return _domain.GetControlPanelValues(panelId, reply);
		}

		public int SearchBookmarks(long bookmarkId, int[] channels, double from, double to, IntPtr reply)
		{
			return _domain.SearchAlertBookmarks(bookmarkId, channels, from, to, reply);
		}

		public void Cancel()
		{
		}
	}
}
