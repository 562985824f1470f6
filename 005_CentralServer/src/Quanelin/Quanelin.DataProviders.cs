/*
 * Managed side of a native interop layer for a central server client. Plain classes carry
 * requests, results and connection settings. Most handle classes in VMS.Shared each hold one raw
 * native pointer and drop it with Marshal.Release. GenericStringQueryHandle instead destroys and
 * deletes its object through Module1. The Quanelin wrapper classes own one or two of these handles
 * and dispose them in finally blocks after their own release step, and Domain lends its native
 * pointer to the control panel and data provider factories. Struct types with fixed sizes stand in
 * for native blocks whose copying and destruction are done by Module1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using ArchiveExporter;
using NativeLists;
using CentralServer;
using CentralServer.Queries;
using Quanelin;
using Quanelin.DataProviders;
using Srv;
using Srv.Export;
using VMS;
using VMS.Shared;

namespace Quanelin
{
	/// <summary>
	/// Carries one external service report outcome with two separate codes: ErrorCode, and
	/// ServiceErrorCode with ServiceErrorText. JsonData rides alongside. Nothing here checks the
	/// values or ties them together.
	/// </summary>
	public class ExternalServiceReportDataResult
	{
		private int _serviceId;

		private int _errorCode;

		private int _serviceErrorCode;

		private string _serviceErrorText;

		private string _jsonData;

		public int ServiceId
		{
			get
			{
				return _serviceId;
			}
			set
			{
				_serviceId = value;
			}
		}

		public int ErrorCode
		{
			get
			{
				return _errorCode;
			}
			set
			{
				_errorCode = value;
			}
		}

		public int ServiceErrorCode
		{
			get
			{
				return _serviceErrorCode;
			}
			set
			{
				_serviceErrorCode = value;
			}
		}

		public string ServiceErrorText
		{
			get
			{
				return _serviceErrorText;
			}
			set
			{
				_serviceErrorText = value;
			}
		}

		public string JsonData
		{
			get
			{
				return _jsonData;
			}
			set
			{
				_jsonData = value;
			}
		}
	}
	/// <summary>
	/// Holds a grid size and a flat uint array. The setters store what they get, so nothing checks
	/// that Data has Rows times Columns entries.
	/// </summary>
	public class Heatmap
	{
		private int _rows;

		private int _columns;

		private uint[] _data;

		public int Rows
		{
			get
			{
				return _rows;
			}
			set
			{
				_rows = value;
			}
		}

		public int Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}

		public uint[] Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}
	}
	/// <summary>
	/// Describes a date span, a set of weekdays and a time-of-day window. No setter compares From
	/// with To or FromTime with ToTime. WeekDays is a HashSet, so adding a day twice keeps one
	/// entry.
	/// </summary>
	public class HeatmapProviderRequest
	{
		private DateTime _from;

		private DateTime _to;

		private HashSet<DayOfWeek> _weekDays;

		private TimeSpan _fromTime;

		private TimeSpan _toTime;

		public DateTime From
		{
			get
			{
				return _from;
			}
			set
			{
				_from = value;
			}
		}

		public DateTime To
		{
			get
			{
				return _to;
			}
			set
			{
				_to = value;
			}
		}

		public HashSet<DayOfWeek> WeekDays
		{
			get
			{
				return _weekDays;
			}
			set
			{
				_weekDays = value;
			}
		}

		public TimeSpan FromTime
		{
			get
			{
				return _fromTime;
			}
			set
			{
				_fromTime = value;
			}
		}

		public TimeSpan ToTime
		{
			get
			{
				return _toTime;
			}
			set
			{
				_toTime = value;
			}
		}
	}
}
namespace VMS.Shared
{
	public partial class HeatmapProviderHandle : IDisposable
	{
		/// <summary>
		/// Raw native interface pointer. Null means no provider is held, and both Release and
		/// op_Explicit test for that.
		/// </summary>
		private unsafe IHeatmapProvider* m_pInterface;

		/// <summary>
		/// The field is cleared before Marshal.Release drops the COM reference. A second call, or a
		/// Dispose after Release, then finds null and does nothing.
		/// </summary>
		public unsafe void Release()
		{
			IHeatmapProvider* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		/// <summary>
		/// Both branches release. The call with disposing false and an explicit Dispose therefore
		/// free the pointer in the same way.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe HeatmapProviderHandle()
		{
			m_pInterface = null;
		}

		public unsafe IHeatmapProvider* GetPtr()
		{
			return m_pInterface;
		}

		/// <summary>
		/// Reports whether an interface pointer is held. It stays true until Release or Dispose
		/// clears the field.
		/// </summary>
		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Explicit()
		{
			return (IntPtr)m_pInterface != IntPtr.Zero;
		}
	}
}
namespace Quanelin
{
	public partial class HeatmapProvider : IDisposable
	{
		internal readonly HeatmapProviderHandle m_pHeatmapProvider;

		/// <summary>
		/// Returns at once when disposing is false, so only an explicit Dispose frees anything. The
		/// finally disposes the handle even if ReleaseProvider throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			try
			{
				ReleaseProvider();
			}
			finally
			{
				((IDisposable)m_pHeatmapProvider).Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public class ManageArchiveHandlerArgs
	{
		/// <summary>
		/// The numeric values do not follow the listed order. Completed is 1, while Sent is 2,
		/// InProcess 3 and DataRecived 4, so ordering by value puts Completed before Sent.
		/// </summary>
		public enum RequestState
		{
			WaitingConnection = 0,
			Sent = 2,
			InProcess = 3,
			Completed = 1,
			DataRecived = 4
		}

		private int _errorCode;

		private RequestState _state;

		/// <summary>
		/// Keyed by DateTime, so each key occurs at most once in the map.
		/// </summary>
		private Dictionary<DateTime, DateTime> _intervals;

		public int ErrorCode
		{
			get
			{
				return _errorCode;
			}
			set
			{
				_errorCode = value;
			}
		}

		public RequestState State
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

		public Dictionary<DateTime, DateTime> Intervals
		{
			get
			{
				return _intervals;
			}
			set
			{
				_intervals = value;
			}
		}

		/// <summary>
		/// For example, ErrorCode 5 with State Sent gives "ErrorCode 5, State Sent". The state
		/// prints by its enum name, or as a number for a value outside the enum.
		/// </summary>
		public override string ToString()
		{
			RequestState value = State;
			int errorCode = ErrorCode;
			return string.Format("ErrorCode {0}, State {1}", errorCode, value);
		}
	}
	/// <summary>
	/// Bundles what one domain connection needs. The Domain.Connect overloads fill it and leave
	/// TwoFactorAuthToken and CloudConnectionData null.
	/// </summary>
	public class DomainConnectArgs
	{
		private Guid _centralServerId;

		private string _host;

		private string _mirrorHost;

		private List<string> _recordingServersHosts;

		private string _user;

		private string _password;

		private bool _rememberPassword;

		private string _twoFactorAuthToken;

		private string _reason;

		private bool _useMulticast;

		private CloudConnectionData _cloudConnectionData;

		public Guid CentralServerId
		{
			get
			{
				return _centralServerId;
			}
			set
			{
				_centralServerId = value;
			}
		}

		public string Host
		{
			get
			{
				return _host;
			}
			set
			{
				_host = value;
			}
		}

		public string MirrorHost
		{
			get
			{
				return _mirrorHost;
			}
			set
			{
				_mirrorHost = value;
			}
		}

		public List<string> RecordingServersHosts
		{
			get
			{
				return _recordingServersHosts;
			}
			set
			{
				_recordingServersHosts = value;
			}
		}

		public string User
		{
			get
			{
				return _user;
			}
			set
			{
				_user = value;
			}
		}

		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}

		public bool RememberPassword
		{
			// Marshalled as a single byte (U1), so native callers see a one-byte bool;
			// UseMulticast is marshalled the same way.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _rememberPassword;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_rememberPassword = value;
			}
		}

		public string TwoFactorAuthToken
		{
			get
			{
				return _twoFactorAuthToken;
			}
			set
			{
				_twoFactorAuthToken = value;
			}
		}

		public string Reason
		{
			get
			{
				return _reason;
			}
			set
			{
				_reason = value;
			}
		}

		public bool UseMulticast
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _useMulticast;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_useMulticast = value;
			}
		}

		public CloudConnectionData CloudConnectionData
		{
			get
			{
				return _cloudConnectionData;
			}
			set
			{
				_cloudConnectionData = value;
			}
		}
	}
}
namespace VMS.Shared
{
	public partial class DomainHandle : IDisposable
	{
		/// <summary>
		/// Holds one COM reference to the native domain. GetPtr hands it out without adding a
		/// reference.
		/// </summary>
		private unsafe IDomain* m_pInterface;

		public unsafe void Release()
		{
			IDomain* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe DomainHandle()
		{
			m_pInterface = null;
		}

		public unsafe IDomain* GetPtr()
		{
			return m_pInterface;
		}
	}
	public partial class DomainStatusHandlerHandle : IDisposable
	{
		/// <summary>
		/// Pointer to the native wrapper that carries the managed status handler list. Domain
		/// reaches that list through op_MemberSelection.
		/// </summary>
		private unsafe CDomainStatusHandlerWrapper* m_pInterface;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe DomainStatusHandlerHandle()
		{
			m_pInterface = null;
		}

		public unsafe CDomainStatusHandlerWrapper* op_MemberSelection()
		{
			return m_pInterface;
		}

		/// <summary>
		/// Uses the same order as the other handles: the field is nulled first, so repeated calls
		/// do nothing.
		/// </summary>
		public unsafe void Release()
		{
			CDomainStatusHandlerWrapper* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
namespace Quanelin
{
	public partial class Domain : IDisposable
	{
		private int _threadIdentifier;

		private readonly DomainHandle m_pDomain;

		private readonly DomainStatusHandlerHandle m_pManagedHandlerWrapper;

		/// <summary>
		/// The full overload copies every argument into a DomainConnectArgs and passes it to the
		/// overload that takes one. The two shorter overloads end here with null for the mirror
		/// host, the server list and the reason, and with Guid.Empty for the server id.
		/// </summary>
		public void Connect(string host, string user, string password, [MarshalAs(UnmanagedType.U1)] bool useMulticast, string mirrorHost, [MarshalAs(UnmanagedType.U1)] bool rememberPassword, Guid centralServerId, List<string> recordingServersHosts, string reason)
		{
			DomainConnectArgs connectArgs = new DomainConnectArgs
			{
				CentralServerId = centralServerId,
				Host = host,
				MirrorHost = mirrorHost,
				RecordingServersHosts = recordingServersHosts,
				User = user,
				Password = password,
				RememberPassword = rememberPassword,
				Reason = reason,
				UseMulticast = useMulticast
			};
			Connect(connectArgs);
		}

		/// <summary>
		/// Connects with no mirror host, a Guid.Empty server id, and no recording server list or
		/// reason.
		/// </summary>
		public void Connect(string host, string user, string password, [MarshalAs(UnmanagedType.U1)] bool useMulticast, [MarshalAs(UnmanagedType.U1)] bool rememberPassword)
		{
			Connect(host, user, password, useMulticast, null, rememberPassword, Guid.Empty, null, null);
		}

		/// <summary>
		/// Same as the five-argument overload with rememberPassword fixed to true.
		/// </summary>
		public void Connect(string host, string user, string password, [MarshalAs(UnmanagedType.U1)] bool useMulticast)
		{
			Connect(host, user, password, useMulticast, null, true, Guid.Empty, null, null);
		}

		/// <summary>
		/// Requests every stream of the track by passing ArchiveTrackStreams.All.
		/// </summary>
		public List<StreamReader> CreateStreamReaders(DomainResources.ArchiveTrack track, ArchiveOperationType operationType)
		{
			return CreateStreamReaders(track, operationType, DomainResources.ArchiveTrackStreams.All);
		}

		/// <summary>
		/// Moves the wrapper pointer 12 bytes forward and treats that address as the
		/// ManagedStatusHandlerList. The wrapper's native layout must keep the list at that offset,
		/// and RemoveStatusHandler relies on the same offset.
		/// </summary>
		public unsafe void AddStatusHandler(IManagedDomainStatusHandler p)
		{
			Module1.AddManagedStatusHandler((ManagedStatusHandlerList*)((byte*)m_pManagedHandlerWrapper.op_MemberSelection() + 12), p);
		}

		public unsafe void RemoveStatusHandler(IManagedDomainStatusHandler p)
		{
			Module1.RemoveManagedStatusHandler((ManagedStatusHandlerList*)((byte*)m_pManagedHandlerWrapper.op_MemberSelection() + 12), p);
		}

		/// <summary>
		/// Both factories receive the raw domain pointer the handle holds. After Dispose, that
		/// pointer is null.
		/// </summary>
		public unsafe ControlPanel CreateControlPanel(int controlPanelId, IControlPanelEventHandler evetnHandler)
		{
			return new ControlPanel(m_pDomain.GetPtr(), controlPanelId, evetnHandler);
		}

		public unsafe IRequestSession CreateDataProviderRequestSession(Request request, IResponseEventHandler handler)
		{
			return DataProviderFactory.CreateRequestSession(m_pDomain.GetPtr(), request, handler);
		}

		/// <summary>
		/// Returns the pointer without adding a reference. The handle stays its owner, so the value
		/// is only good until Dispose.
		/// </summary>
		internal unsafe IDomain* GetNative()
		{
			return m_pDomain.GetPtr();
		}

		/// <summary>
		/// Nested finally blocks make each step run even if an earlier one throws. ReleaseDomain
		/// runs first, then the status handler wrapper is disposed, then the domain handle itself.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			try
			{
				ReleaseDomain();
			}
			finally
			{
				try
				{
					((IDisposable)m_pManagedHandlerWrapper).Dispose();
				}
				finally
				{
					((IDisposable)m_pDomain).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace VMS.Shared
{
	public partial class DomainsHandle : IDisposable
	{
		private unsafe IDomains* m_pInterface;

		public unsafe void Release()
		{
			IDomains* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe DomainsHandle()
		{
			m_pInterface = null;
		}
	}
}
namespace Quanelin
{
	/// <summary>
	/// ReleaseDomains has an empty body, so disposing only releases the IDomains pointer through
	/// the handle.
	/// </summary>
	public class Domains : IDisposable
	{
		private readonly DomainsHandle m_pDomains;

		private void ReleaseDomains()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			try
			{
				ReleaseDomains();
			}
			finally
			{
				((IDisposable)m_pDomains).Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace VMS.Shared
{
	public partial class ChannelSnapshotHandle : IDisposable
	{
		private unsafe IChannelShapshot* m_pValue;

		public unsafe void Release()
		{
			IChannelShapshot* p = m_pValue;
			if (p != null)
			{
				m_pValue = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe ChannelSnapshotHandle()
		{
			m_pValue = null;
		}

		/// <summary>
		/// Drops any held reference before taking pValue. The handle then owns the reference it is
		/// given and releases it on Release or Dispose.
		/// </summary>
		public unsafe void Attach(IChannelShapshot* pValue)
		{
			Release();
			m_pValue = pValue;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace Quanelin
{
	public class ChannelSnapshot : IDisposable
	{
		private readonly ChannelSnapshotHandle m_apNative;

		public void Reset()
		{
		}

		/// <summary>
		/// The try block is empty, so Dispose(true) only disposes the snapshot handle.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			try
			{
			}
			finally
			{
				((IDisposable)m_apNative).Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace CentralServer
{
	/// <summary>
	/// The size must match the native structure exactly, because copying and destruction are done
	/// by native routines working on raw pointers.
	/// </summary>
	/// <remarks>
	/// No native code here reaches these fields by offset; they follow the version block of
	/// CServerStatusData (product minor and major, target minor and major, architecture), then the
	/// two texts, which fills the 28 bytes.
	/// </remarks>
	[StructLayout(LayoutKind.Explicit, Size = 28)]
	[NativeCppClass]
	internal unsafe struct CProductVersionInfoEx
	{
		/// <summary>
		/// Bytes 8 to 15 have no field here, so managed code cannot read them by name.
		/// </summary>
		[FieldOffset(0)] public int m_nProductVersionMinor;
		[FieldOffset(4)] public int m_nProductVersionMajor;
		[FieldOffset(16)] public int m_nArchitecture;
		/// <summary>
		/// These are raw pointers that the garbage collector does not track. CopyFrom and Destroy
		/// hand the whole struct to Module1 routines rather than touching these fields.
		/// </summary>
		[FieldOffset(20)] public char* m_pstrOemName;
		[FieldOffset(24)] public char* m_pstrProductName;

		[SpecialName]
		public static unsafe void CopyFrom(CProductVersionInfoEx* target, CProductVersionInfoEx* source)
		{
			Module1.CopyProductVersionInfo(target, source);
		}

		[SpecialName]
		public static unsafe void Destroy(CProductVersionInfoEx* value)
		{
			Module1.DestroyProductVersionInfo(value);
		}
	}
}
namespace VMS.Shared
{
	public class GenericStringQueryHandle : IDisposable
	{
		private unsafe CGenericStringQuery* m_pValue;

		public unsafe GenericStringQueryHandle()
		{
			m_pValue = null;
		}

		/// <summary>
		/// Frees any held query before storing pValue. The handle then owns pValue and frees it in
		/// Release.
		/// </summary>
		public unsafe void Attach(CGenericStringQuery* pValue)
		{
			Release();
			m_pValue = pValue;
		}

		/// <summary>
		/// Unlike the COM handles, this one owns a plain native object. It destroys the string list
		/// the pointer is cast to, passes the block and the size 24 to Module1.delete, and only
		/// then clears the field.
		/// </summary>
		public unsafe void Release()
		{
			CGenericStringQuery* val = m_pValue;
			if (val != null)
			{
				CGenericStringQuery* value = val;
				Module1.DestroyStringList((StringQueryNodeList*)value);
				Module1.delete(value, 24u);
				m_pValue = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace Quanelin.Queries
{
	public class GenericStringQuery : IDisposable
	{
		private readonly GenericStringQueryHandle m_pQuery;

		/// <summary>
		/// Starts empty, so before ParseQuery every call to MatchStrings returns true.
		/// </summary>
		private string[] m_terms = new string[0];

		/// <summary>The text's words (split at white space) are the terms; an empty text matches all.</summary>
		public void ParseQuery(string text)
		{
			// Split with a null separator array splits on every white-space character, and
			// RemoveEmptyEntries drops the gaps. For example, "  front   door " gives the terms
			// front and door, and null text gives no terms.
			m_terms = (text ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>Every term must occur (ignoring case) in one of the strings.</summary>
		public bool MatchStrings(IEnumerable<string> strings)
		{
			// Null entries are dropped and the rest are copied once into a list, so the input is
			// enumerated only once. A null sequence makes Where throw ArgumentNullException. Terms
			// may match in different strings: door and cam both match ["Front Door", "Camera 2"],
			// but door and lobby do not.
			List<string> values = strings.Where(value => value != null).ToList();
			return m_terms.All(term => values.Any(value => value.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0));
		}

		public void Reset()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			try
			{
			}
			finally
			{
				((IDisposable)m_pQuery).Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace Quanelin
{
	/// <summary>
	/// Plain holder for a one-byte-marshalled flag and a title. Nothing links UserTitle to
	/// IsBlockedByUser.
	/// </summary>
	public class ControlPriorityBlockedDetails
	{
		private bool _isBlockedByUser;

		private string _userTitle;

		public bool IsBlockedByUser
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isBlockedByUser;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isBlockedByUser = value;
			}
		}

		public string UserTitle
		{
			get
			{
				return _userTitle;
			}
			set
			{
				_userTitle = value;
			}
		}
	}
}
namespace VMS.Shared
{
	public partial class ResourceManagerHandle : IDisposable
	{
		private unsafe IResourceManager* m_pInterface;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe ResourceManagerHandle()
		{
			m_pInterface = null;
		}

		public unsafe IResourceManager* GetPtr()
		{
			return m_pInterface;
		}

		/// <summary>
		/// The manager already held is released before pValue is stored; attaching null only
		/// releases.
		/// </summary>
		public unsafe void Attach(IResourceManager* pValue)
		{
			Release();
			m_pInterface = pValue;
		}

		public unsafe void Release()
		{
			IResourceManager* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
namespace Quanelin
{
	public class ResourceManager : IDisposable
	{
		private readonly ResourceManagerHandle m_pManager;

		/// <summary>
		/// Attaching null only releases. Both FinalizeManager and ReleaseManager therefore just
		/// drop the held reference.
		/// </summary>
		private unsafe void FinalizeManager()
		{
			m_pManager.Attach(null);
		}

		private unsafe void ReleaseManager()
		{
			m_pManager.Attach(null);
		}

		internal unsafe IResourceManager* GetNative()
		{
			return m_pManager.GetPtr();
		}

		/// <summary>
		/// Unlike the other wrappers here, the path with disposing false still releases, through
		/// FinalizeManager. On the disposing path, the handle's own Dispose then finds null and
		/// does nothing more.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseManager();
				}
				finally
				{
					((IDisposable)m_pManager).Dispose();
				}
				return;
			}
			FinalizeManager();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Public fields with no checks. A new instance has Status at its zero value, SampleTime at
	/// DateTime.MinValue and SampleData null.
	/// </summary>
	public class ArchiveSampleProviderResult
	{
		public ArchiveSampleProviderResultStatus Status;

		public DateTime SampleTime;

		public byte[] SampleData;
	}
	public class VcaDrawableSettings
	{
		/// <summary>
		/// Defaults to -1, and DisplayStatusMask to VcaDrawableType.Default, so a new instance
		/// differs from a zero-filled one.
		/// </summary>
		public float Opacity = -1f;

		public VcaDrawableType DisplayStatusMask = VcaDrawableType.Default;
	}
}
namespace VMS.Shared
{
	public partial class ArchiveSampleProviderHandle : IDisposable
	{
		private unsafe IArchiveSampleProvider* m_pInterface;

		public unsafe void Release()
		{
			IArchiveSampleProvider* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe ArchiveSampleProviderHandle()
		{
			m_pInterface = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class ArchiveSampleProviderSinkHandle : IDisposable
	{
		/// <summary>
		/// Held as a pointer to the concrete sink class, yet released with Marshal.Release like the
		/// interface handles. The pointed-to object must therefore support COM reference counting.
		/// </summary>
		private unsafe CArchiveSampleProviderSink* m_pInterface;

		public unsafe void Release()
		{
			CArchiveSampleProviderSink* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe ArchiveSampleProviderSinkHandle()
		{
			m_pInterface = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace ArchiveExporter
{
	/// <summary>
	/// Declares no fields, so managed code sees only an opaque 608-byte block. Copying and
	/// destruction go through Module1 with raw pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 608)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CExportConfiguration
	{
		[SpecialName]
		public static unsafe void CopyFrom(CExportConfiguration* target, CExportConfiguration* source)
		{
			Module1.CopyExportConfiguration(target, source);
		}

		[SpecialName]
		public static unsafe void Destroy(CExportConfiguration* value)
		{
			Module1.DestroyExportConfiguration(value);
		}
	}
}
namespace Srv.Export
{
	/// <summary>
	/// Also has no fields; managed code sees a 624-byte block that is copied and destroyed only
	/// through Module1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 624)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CArchiveExportData
	{
		[SpecialName]
		public static unsafe void CopyFrom(CArchiveExportData* target, CArchiveExportData* source)
		{
			Module1.CopyArchiveExportData(target, source);
		}

		[SpecialName]
		public static unsafe void Destroy(CArchiveExportData* value)
		{
			Module1.DestroyArchiveExportData(value);
		}
	}
}
namespace VMS.Shared
{
	public partial class AudioSessionHandle : IDisposable
	{
		private unsafe IAudioSession* m_pInterface;

		public unsafe void Release()
		{
			IAudioSession* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe AudioSessionHandle()
		{
			m_pInterface = null;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_Explicit()
		{
			return (IntPtr)m_pInterface != IntPtr.Zero;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class AudioModuleHandle : IDisposable
	{
		private unsafe IAudioModule* m_pInterface;

		public unsafe void Release()
		{
			IAudioModule* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe AudioModuleHandle()
		{
			m_pInterface = null;
		}

		/// <summary>
		/// Returns the held pointer without adding a reference;
		/// DataProviderRequestSessionHandle.GetPtr behaves the same way.
		/// </summary>
		public unsafe IAudioModule* GetPtr()
		{
			return m_pInterface;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class DataProviderRequestSessionHandle : IDisposable
	{
		private unsafe IDataProviderRequestSession* m_pInterface;

		public unsafe void Release()
		{
			IDataProviderRequestSession* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}

		public unsafe DataProviderRequestSessionHandle()
		{
			m_pInterface = null;
		}

		public unsafe IDataProviderRequestSession* GetPtr()
		{
			return m_pInterface;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
				return;
			}
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace Quanelin.DataProviders
{
	public partial class DataProviderRequestSession : IRequestSession, IDisposable
	{
		/// <summary>
		/// Read only on the disposing path. When it is true, CloseSession is skipped there.
		/// </summary>
		private bool m_isDisposed;

		private readonly DataProviderRequestSessionHandle m_pNativeSession;

		/// <summary>
		/// With disposing true, the session is closed unless m_isDisposed is set, and the finally
		/// disposes the native handle even if CloseSession throws. With disposing false,
		/// CloseSession runs without the flag check and the handle is left alone.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!m_isDisposed)
					{
						CloseSession();
					}
				}
				finally
				{
					((IDisposable)m_pNativeSession).Dispose();
				}
				return;
			}
			CloseSession();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
