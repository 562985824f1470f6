/*
 * Wraps a server's native configuration record and a set of native status records as managed
 * objects. Server keeps no fields of its own: each property casts m_pData to CServer and reads or
 * writes the native record directly, so changes are seen by any other code holding that record.
 * The status classes each copy one native struct in an internal unsafe constructor and are plain
 * mutable objects after that. Their public parameterless constructors leave every field at its
 * default. Native times arrive as OLE Automation doubles and are turned into DateTime with
 * DateTime.FromOADate, which throws ArgumentException for values outside the OLE date range.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using VMS.Shared;
namespace CentralServer
{
	#region Server class

	//---------------------------------------------------------------
	/// <summary>
	/// The Server class represents the conventional 
	///  information of registered server
	/// </summary>
	public class Server : ServerResource
	{
		public override ResourceType Type
		{
			get { return ResourceType.Server; }
		}

		/// <summary>
		/// Erases the text of a native password in place.
		/// </summary>
		private static unsafe void Cleanup(NativeLists.ElementHandle* pPassword)
		{
			Module1.EraseString(pPassword);
		}

		//-----------------------------------------------------------
		/// <summary>
		/// IP address
		/// </summary>
		public string Key
		{
			// Each read builds a new managed string from the native ip field, so repeated reads
			// allocate a new copy every time.
			get { unsafe { return new string(((CServer*)m_pData)->ip); } }
		}
		//-----------------------------------------------------------
		/// <summary>
		/// Is root password for server set
		/// </summary>
		public bool IsPasswordSet
		{
			// Reads nPasswordSize rather than the text, so a password counts as set only while
			// that size is above zero.
			get { unsafe { return ((CServer*)m_pData)->nPasswordSize > 0; } }
		}
		//-----------------------------------------------------------
		/// <summary>
		/// Root password for server
		/// </summary>
		public string Password
		{
			// Returns a new managed copy of the native password. A string already returned keeps
			// its text after ResetPassword erases the native buffer.
			get { unsafe { return new String(((CServer*)m_pData)->password); } }
		}
		//-----------------------------------------------------------
		/// <summary>
		/// Clears the root password for server
		/// </summary>
		public void ResetPassword()
		{
			unsafe
			{
				// Takes the address of the password struct inside the native record, so the erase
				// and the size reset act on the record itself rather than on a copy.
				CPassword* pPassword = &((CServer*)m_pData)->password;
				// An empty password is left alone, so calling ResetPassword twice erases only
				// once.
				if (pPassword->nSize > 0)
				{
					// The text is erased through Cleanup before nSize is cleared, with the
					// CPassword pointer reinterpreted as the ElementHandle pointer that
					// EraseString takes.
					Cleanup((NativeLists.ElementHandle*)pPassword);
					pPassword->nSize = 0;
				}
			}
		}
		//-----------------------------------------------------------
		/// <summary>
		/// Server role (in conjunction with failover)
		/// </summary>
		public ServerRoles Roles
		{
			// The raw value is cast between ServerRoles and tServerRoles with no check, so role
			// bits unknown to the managed enum pass through unchanged in both directions.
			get { unsafe { return (ServerRoles)((CServer*)m_pData)->eRoles; } }
			set { unsafe { ((CServer*)m_pData)->eRoles = (tServerRoles)value; } }
		}
		//-----------------------------------------------------------
		/// <summary>
		/// Server synchronization mode
		/// </summary>
		public ServerSyncMode SyncMode
		{
			get { unsafe { return (ServerSyncMode)((CServer*)m_pData)->eSyncMode; } }
			set { unsafe { ((CServer*)m_pData)->eSyncMode = (tServerSyncMode)value; } }
		}

		public int FailoverClusterId
		{
			get { unsafe { return ((CServer*)m_pData)->nFailoverClusterId; } }
			set { unsafe { ((CServer*)m_pData)->nFailoverClusterId = value; } }
		}

		public int FailoverServerId
		{
			get { unsafe { return ((CServer*)m_pData)->nFailoverServerId; } }
			set { unsafe { ((CServer*)m_pData)->nFailoverServerId = value; } }
		}

		public int FailoverTimeout
		{
			get { unsafe { return ((CServer*)m_pData)->nFailoverTimeout; } }
			set { unsafe { ((CServer*)m_pData)->nFailoverTimeout = value; } }
		}

		public int FailoverRecoveryTimeout
		{
			get { unsafe { return ((CServer*)m_pData)->nFailoverRecoveryTimeout; } }
			set { unsafe { ((CServer*)m_pData)->nFailoverRecoveryTimeout = value; } }
		}

		public bool FailoverAutoRecovery
		{
			// Any nonzero native value reads as true here, while the watchdog flags below read
			// true only for exactly 1. The setter stores 1 or 0.
			get { unsafe { return ((CServer*)m_pData)->bFailoverAutoRecovery != 0; } }
			set { unsafe { ((CServer*)m_pData)->bFailoverAutoRecovery = value ? 1 : 0; } }
		}

		public int FailoverSafeLoadTimeout
		{
			get { unsafe { return ((CServer*)m_pData)->nFailoverSafeLoadTimeout; } }
			set { unsafe { ((CServer*)m_pData)->nFailoverSafeLoadTimeout = value; } }
		}

		public bool IsWatchdogEnabled
		{
			// Only a native value of exactly 1 reads as enabled; 2, for example, reads as false.
			// The setter always writes 1 or 0, so values written through it read back the same.
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogEnabled = value ? 1 : 0; } }
		}

		public int WatchdogGraceInterval
		{
			get { unsafe { return ((CServer*)m_pData)->nWatchdogGraceInterval; } }
			set { unsafe { ((CServer*)m_pData)->nWatchdogGraceInterval = value; } }
		}

		public int WatchdogRebootInterval
		{
			get { unsafe { return ((CServer*)m_pData)->nWatchdogRebootInterval; } }
			set { unsafe { ((CServer*)m_pData)->nWatchdogRebootInterval = value; } }
		}

		public int WatchdogRebootFailureCount
		{
			get { unsafe { return ((CServer*)m_pData)->nWatchdogRebootFailureCount; } }
			set { unsafe { ((CServer*)m_pData)->nWatchdogRebootFailureCount = value; } }
		}

		public bool IsWatchdogPeriodicRestartEnabled
		{
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogPeriodicRestartEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogPeriodicRestartEnabled = value ? 1 : 0; } }
		}

		public bool IsWatchdogTimeIntervalEnabled
		{
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogTimeIntervalEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogTimeIntervalEnabled = value ? 1 : 0; } }
		}

		public double WatchdogPeriodicRestartPeriod
		{
			// The double is passed through unchanged, with no unit conversion or range check in
			// this property.
			get { unsafe { return ((CServer*)m_pData)->dWatchdogPeriodicRestartPeriod; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogPeriodicRestartPeriod = value; } }
		}

		public double WatchdogMaintenanceRestartFromTime
		{
			get { unsafe { return ((CServer*)m_pData)->dWatchdogMaintenanceRestartFromTime; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogMaintenanceRestartFromTime = value; } }
		}

		public double WatchdogMaintenanceRestartToTime
		{
			get { unsafe { return ((CServer*)m_pData)->dWatchdogMaintenanceRestartToTime; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogMaintenanceRestartToTime = value; } }
		}

		public bool IsWatchdogUsedCommitedBytesRatioThresholdEnabled
		{
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogUsedCommitedBytesRatioThresholdEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogUsedCommitedBytesRatioThresholdEnabled = value ? 1 : 0; } }
		}

		public double WatchdogUsedCommitedBytesRatioThreshold
		{
			get { unsafe { return ((CServer*)m_pData)->dWatchdogUsedCommitedBytesRatioThreshold; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogUsedCommitedBytesRatioThreshold = value; } }
		}

		public bool IsWatchdogProcessPrivateBytesRatioThresholdEnabled
		{
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogProcessPrivateBytesRatioThresholdEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogProcessPrivateBytesRatioThresholdEnabled = value ? 1 : 0; } }
		}

		public double WatchdogProcessPrivateBytesRatioThreshold
		{
			get { unsafe { return ((CServer*)m_pData)->dWatchdogProcessPrivateBytesRatioThreshold; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogProcessPrivateBytesRatioThreshold = value; } }
		}

		public bool IsWatchdogPoolNonpagedMemoryThresholdEnabled
		{
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogPoolNonpagedMemoryThresholdEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogPoolNonpagedMemoryThresholdEnabled = value ? 1 : 0; } }
		}

		public double WatchdogPoolNonpagedMBytesThreshold
		{
			get { unsafe { return ((CServer*)m_pData)->dWatchdogPoolNonpagedMBytesThreshold; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogPoolNonpagedMBytesThreshold = value; } }
		}

		public bool IsWatchdogProcessVirtualMemoryThresholdEnabled
		{
			get { unsafe { return ((CServer*)m_pData)->bIsWatchdogProcessVirtualMemoryThresholdEnabled == 1; } }
			set { unsafe { ((CServer*)m_pData)->bIsWatchdogProcessVirtualMemoryThresholdEnabled = value ? 1 : 0; } }
		}

		public double WatchdogProcessVirtualMBytesThreshold
		{
			get { unsafe { return ((CServer*)m_pData)->dWatchdogProcessVirtualMBytesThreshold; } }
			set { unsafe { ((CServer*)m_pData)->dWatchdogProcessVirtualMBytesThreshold = value; } }
		}

		public int WatchdogMaintenanceRestartDayOfWeek
		{
			// Stored as a raw int with no range check, so out-of-range days reach the native
			// record as given.
			get { unsafe { return ((CServer*)m_pData)->nWatchdogMaintenanceRestartDayOfWeek; } }
			set { unsafe { ((CServer*)m_pData)->nWatchdogMaintenanceRestartDayOfWeek = value; } }
		}

		public string Host
		{
			get { unsafe { return new string(((CServer*)m_pData)->Host); } }
		}
		//-----------------------------------------------------------
		public bool IsFailoverNode()
		{
			// Tests bit 4 of eRoles. The shift binds tighter than the mask, so for eRoles 17
			// (binary 10001) 17 >> 4 gives 1 and 1 & 1 gives 1, so the result is true.
			unsafe { return ((int)((CServer*)m_pData)->eRoles >> 4 & 1) != 0; }
		}
		//-----------------------------------------------------------
		public bool IsCentral()
		{
			// Tests bit 0 of eRoles. With eRoles 17 this is true as well, so one server can report
			// both IsCentral and IsFailoverNode.
			unsafe { return ((int)((CServer*)m_pData)->eRoles & 1) != 0; }
		}

		public bool IsStorageInitialized
		{
			// Read-only, and true only when the native value is exactly 1.
			get { unsafe { return ((CServer*)m_pData)->nIsStorageInitialized == 1; } }
		}

		public TimeSpan MaximalDuration
		{
			get
			{
				// The native value holds days as a double. A value of 1.5 reads as 36 hours, and
				// setting 36 hours stores 1.5. TimeSpan.FromDays throws OverflowException for
				// values beyond the TimeSpan range.
				unsafe { return TimeSpan.FromDays(((CServer*)m_pData)->dMaximalDuration); }
			}
			set
			{
				unsafe { ((CServer*)m_pData)->dMaximalDuration = value.TotalDays; }
			}
		}

		public bool IsEraserTimeIntervalAvailable
		{
			// Only 1 reads as true, and the setter writes 1 or 0.
			get { unsafe { return ((CServer*)m_pData)->nIsEraserTimeIntervalAvailable == 1; } }
			set { unsafe { ((CServer*)m_pData)->nIsEraserTimeIntervalAvailable = value ? 1 : 0; } }
		}

		public double EraserTimeIntervalFromTime
		{
			get { unsafe { return ((CServer*)m_pData)->dEraserTimeIntervalFromTime; } }
			set { unsafe { ((CServer*)m_pData)->dEraserTimeIntervalFromTime = value; } }
		}

		public double EraserTimeIntervalToTime
		{
			get { unsafe { return ((CServer*)m_pData)->dEraserTimeIntervalToTime; } }
			set { unsafe { ((CServer*)m_pData)->dEraserTimeIntervalToTime = value; } }
		}

		public int FallbackStorageActivationTimeout
		{
			get { unsafe { return ((CServer*)m_pData)->nFallbackStorageActivationTimeout; } }
			set { unsafe { ((CServer*)m_pData)->nFallbackStorageActivationTimeout = value; } }
		}

		public int WritableDirectoryUnavailabilityTimeout
		{
			get { unsafe { return ((CServer*)m_pData)->nWritableDirectoryUnavailabilityTimeout; } }
			set { unsafe { ((CServer*)m_pData)->nWritableDirectoryUnavailabilityTimeout = value; } }
		}

		public ConfigMode NtpServerMode
		{
			// ConfigMode and tNTPServerConfigMode are cast as raw numbers, so their values must
			// line up with the explicit numbers in ConfigMode.
			get { unsafe { return (ConfigMode)((CServer*)m_pData)->nNTPServerConfigurationMode; } }
			set { unsafe { ((CServer*)m_pData)->nNTPServerConfigurationMode = (tNTPServerConfigMode)value; } }
		}

		public string NtpServer
		{
			get { unsafe { return new string(((CServer*)m_pData)->NTPServer); } }
		}

		public TimeSpan NtpServerUpdateInterval
		{
			get
			{
				// The native value holds whole seconds. Setting 90.7 seconds stores 90, because
				// the int cast drops the fraction, and reading it back gives exactly 90 seconds.
				unsafe { return TimeSpan.FromSeconds(((CServer*)m_pData)->nUpdateNTPServerInterval); }
			}
			set
			{
				unsafe { ((CServer*)m_pData)->nUpdateNTPServerInterval = (int)value.TotalSeconds; }
			}
		}

		public int VAHistoryDatabaseId
		{
			get { unsafe { return ((CServer*)m_pData)->nVAHistoryDatabaseId; } }
			set { unsafe { ((CServer*)m_pData)->nVAHistoryDatabaseId = value; } }
		}

		public Guid VideoSharingGuid
		{
			get
			{
				// Read-only. Conversion.FromGUID is handed a pointer to the GUID inside the native
				// record.
				unsafe { return Conversion.FromGUID(&((CServer*)m_pData)->VideoSharingGuid); }
			}
		}

		/// <summary>
		/// Returns a detached snapshot of the native syslog settings. Changing the returned object
		/// does not write anything back to the native record.
		/// </summary>
		public SyslogServer GetSyslogServer()
		{
			SyslogServer Server = new SyslogServer();
			unsafe
			{
				Server.Mode = (ConfigMode)((CServer*)m_pData)->SyslogServer.nMode;
				Server.Host = new String(((CServer*)m_pData)->SyslogServer.Host);
				Server.Port = ((CServer*)m_pData)->SyslogServer.nPort;
				// Protocol and Format are cast straight from native integers, which is why their
				// enums carry explicit values.
				Server.Protocol = (SyslogServer.ProtocolType)((CServer*)m_pData)->SyslogServer.nProtocol;
				Server.Format = (SyslogServer.FormatType)((CServer*)m_pData)->SyslogServer.nFormat;
			}
			return Server;
		}

		/// <summary>
		/// Like GetSyslogServer, this returns a copy, and only Mode is filled in.
		/// </summary>
		public MDnsServer GetMDnsServer()
		{
			MDnsServer Server = new MDnsServer();
			unsafe
			{
				Server.Mode = (ConfigMode)((CServer*)m_pData)->MDnsServer.nMode;
			}
			return Server;
		}

		/// <summary>
		/// Writes only Mode back into the native record. A null argument throws
		/// NullReferenceException when server.Mode is read.
		/// </summary>
		public void SetMDnsServer(MDnsServer server)
		{
			unsafe
			{
				((CServer*)m_pData)->MDnsServer.nMode = (tServerConfigurationMode)server.Mode;
			}
		}

		//-----------------------------------------------------------
		// Nested classes
		//-----------------------------------------------------------

		public class SyslogServer
		{
			private ConfigMode mode;
			private string host;
			private int port;
			private FormatType format;
			private ProtocolType protocol;

			public ConfigMode Mode { get => mode; set => mode = value; }
			public string Host { get => host; set => host = value; }
			public int Port { get => port; set => port = value; }
			public FormatType Format { get => format; set => format = value; }
			public ProtocolType Protocol { get => protocol; set => protocol = value; }

			/// <summary>
			/// The explicit values must match the native nFormat numbers, because GetSyslogServer
			/// casts them directly.
			/// </summary>
			public enum FormatType
			{
				Rfc3164 = 0,
				Rfc5424 = 1
			}

			/// <summary>
			/// Udp is 0 and Tcp is 1. The values are fixed explicitly, so the order in which they
			/// are declared has no effect on the casts.
			/// </summary>
			public enum ProtocolType
			{
				Tcp = 1,
				Udp = 0
			}
		}

		public class MDnsServer
		{
			private ConfigMode mode;

			public ConfigMode Mode { get => mode; set => mode = value; }
		}

		/// <summary>
		/// Custom is 1 and Centralized is 2 even though they are declared out of order. The
		/// numbers, not the order, must match the native syslog, mDNS and NTP mode fields.
		/// </summary>
		public enum ConfigMode
		{
			Disabled = 0,
			Centralized = 2,
			Custom = 1
		}
	};
	#endregion

	#region DeviceStatus class

	public class DeviceStatus
	{
		private int configurationUpdateResult;
		private string configurationUpdateResultText;
		private int resourceId;

		public DeviceStatus()
		{
		}

		/// <summary>
		/// Copies the result code and resource id, then resolves the message text once through
		/// CSException.GetErrorMessage. Later setting ConfigurationUpdateResult does not refresh
		/// ConfigurationUpdateResultText.
		/// </summary>
		unsafe internal DeviceStatus(CDeviceHealthStatusData* Data)
		{
			int ConfigurationUpdateResult = Data->nConfigurationUpdateResult;
			configurationUpdateResult = ConfigurationUpdateResult;
			resourceId = Data->nResourceId;
			configurationUpdateResultText = CSException.GetErrorMessage(ConfigurationUpdateResult);
		}

		public int ConfigurationUpdateResult { get => configurationUpdateResult; set => configurationUpdateResult = value; }
		public string ConfigurationUpdateResultText { get => configurationUpdateResultText; set => configurationUpdateResultText = value; }
		public int ResourceId { get => resourceId; set => resourceId = value; }
	}

	#endregion

	#region ReportStatus class

	public class ReportStatus
	{
		private int reportId;
		private double executionTime;
		private double nextExecutionTime;
		private ReportStatuses status;
		private int errorCode;
		private string errorText;

		/// <summary>
		/// Unlike the other status classes, this one keeps the execution times as raw doubles and
		/// does not convert them to DateTime.
		/// </summary>
		unsafe internal ReportStatus(CReportStatusData* Data)
		{
			reportId = Data->nReportId;
			status = (ReportStatuses)Data->eStatus;
			errorCode = Data->nErrorCode;
			errorText = new string(Data->sErrorText);
			executionTime = Data->dExecutionTime;
			nextExecutionTime = Data->dNextExecutionTime;
		}

		public ReportStatus()
		{
		}

		public int ReportId { get => reportId; set => reportId = value; }
		public double ExecutionTime { get => executionTime; set => executionTime = value; }
		public double NextExecutionTime { get => nextExecutionTime; set => nextExecutionTime = value; }
		public ReportStatuses Status { get => status; set => status = value; }
		public int ErrorCode { get => errorCode; set => errorCode = value; }
		public string ErrorText { get => errorText; set => errorText = value; }

		/// <summary>
		/// The explicit values map the native eStatus: 0 for not run, 1 to 3 for the stages in
		/// order, and 4 for completed.
		/// </summary>
		public enum ReportStatuses
		{
			NotExecuted = 0,
			Completed = 4,
			RetrievingData = 1,
			CreatingReport = 2,
			DeliveringReport = 3
		}
	}

	#endregion

	#region AccessControlStatuses classes

	public class AccessControlItemStatus
	{
		private int itemId;
		private DateTime time;
		private ulong statusBits;
		private int descriptionId;

		public int ItemId { get => itemId; set => itemId = value; }
		public DateTime Time { get => time; set => time = value; }
		public ulong StatusBits { get => statusBits; set => statusBits = value; }
		public int DescriptionId { get => descriptionId; set => descriptionId = value; }

		/// <summary>
		/// Shifts a 64-bit one to bitIndex and masks statusBits. With statusBits 5 (binary 101),
		/// index 2 gives 4 &amp; 5 = 4, so true, and index 1 gives false. C# uses only the low six
		/// bits of a long shift count, so index 64 acts like 0.
		/// </summary>
		public bool IsBitSet(int bitIndex)
		{
			return ((long)statusBits & (1L << bitIndex)) != 0;
		}

		/// <summary>
		/// DescriptionId is not taken from the native struct here; it stays 0 unless a caller
		/// assigns it.
		/// </summary>
		unsafe internal AccessControlItemStatus(AccessControls.CAccessControlStatusValue* Data)
		{
			itemId = Data->nId;
			statusBits = Data->qwStatusBits;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
		}

		public AccessControlItemStatus()
		{
		}
	}

	public class AccessControlItemStatusDescription
	{
		private int id;
		private int bitIndex;
		private string title;
		private string internalId;

		public int Id { get => id; set => id = value; }
		public int BitIndex { get => bitIndex; set => bitIndex = value; }
		public string Title { get => title; set => title = value; }
		public string InternalId { get => internalId; set => internalId = value; }

		/// <summary>
		/// BitIndex is the position that IsBitSet on an AccessControlItemStatus expects when
		/// checking the bit this description names.
		/// </summary>
		unsafe internal AccessControlItemStatusDescription(AccessControls.CAccessControlStatusData.CDescription* Data)
		{
			id = Data->nId;
			title = new string(Data->sTitle);
			internalId = new string(Data->sInternalId);
			bitIndex = Data->nBitIndex;
		}
	}

	/// <summary>
	/// Holds item statuses, descriptions and an int-to-int map together. The constructor creates
	/// all three collections empty so callers can add to them right away, but the setters can still
	/// replace them with null.
	/// </summary>
	public class AccessControlStatuses
	{
		private List<AccessControlItemStatus> itemStatuses;
		private Dictionary<int, int> itemIdToDescriptionIdDict;
		private List<AccessControlItemStatusDescription> descriptions;

		public List<AccessControlItemStatus> ItemStatuses { get => itemStatuses; set => itemStatuses = value; }
		public Dictionary<int, int> ItemIdToDescriptionIdDict { get => itemIdToDescriptionIdDict; set => itemIdToDescriptionIdDict = value; }
		public List<AccessControlItemStatusDescription> Descriptions { get => descriptions; set => descriptions = value; }

		public AccessControlStatuses()
		{
			itemStatuses = new List<AccessControlItemStatus>();
			itemIdToDescriptionIdDict = new Dictionary<int, int>();
			descriptions = new List<AccessControlItemStatusDescription>();
		}
	}

	#endregion

	#region IndicatorStatus class

	public class IndicatorStatus
	{
		private int indicatorId;
		private int indicatorState;
		private string stateTitle;
		private Color color;
		private DateTime time;
		private bool connected;

		public int IndicatorId { get => indicatorId; set => indicatorId = value; }
		public int IndicatorState { get => indicatorState; set => indicatorState = value; }
		public string StateTitle { get => stateTitle; set => stateTitle = value; }
		public Color Color { get => color; set => color = value; }
		public DateTime Time { get => time; set => time = value; }
		public bool Connected { get => connected; set => connected = value; }

		/// <summary>
		/// Copies id, state, title, color, time and connection flag from the native indicator
		/// record.
		/// </summary>
		unsafe internal IndicatorStatus(CIndicatorStatusData* Data)
		{
			indicatorId = Data->nId;
			indicatorState = Data->nState;
			stateTitle = new string(Data->sStateTitle);
			// Color.FromArgb reads the 32-bit value as alpha, red, green and blue from the top
			// byte down, so a value with zero in the top byte gives a fully transparent color.
			Color color = Color.FromArgb(Data->clrColor);
			this.color = color;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
			// Any nonzero native flag counts as connected.
			connected = Data->bConnected != 0;
		}

		public IndicatorStatus()
		{
		}
	}

	#endregion
	#region OpcClientStatus class

	public class OpcClientStatus
	{
		private int clientId;
		private bool connected;
		private int lastError;
		private string lastErrorText;
		private int lastEventError;
		private DateTime updateTime;

		public int ClientId { get => clientId; set => clientId = value; }
		public bool Connected { get => connected; set => connected = value; }
		public int LastError { get => lastError; set => lastError = value; }
		public string LastErrorText { get => lastErrorText; set => lastErrorText = value; }
		public int LastEventError { get => lastEventError; set => lastEventError = value; }
		public DateTime UpdateTime { get => updateTime; set => updateTime = value; }

		/// <summary>
		/// Copies the error codes and the text as separate fields. No error message is looked up
		/// here, so LastErrorText is whatever text the native record held.
		/// </summary>
		unsafe internal OpcClientStatus(COpcClientStatusData* Data)
		{
			clientId = Data->nId;
			connected = Data->bConnected != 0;
			lastError = Data->nLastError;
			lastEventError = Data->nLastEventError;
			lastErrorText = new string(Data->sLastErrorText);
			DateTime dateTime = DateTime.FromOADate(Data->dtTime);
			updateTime = dateTime;
		}

		public OpcClientStatus()
		{
		}
	}

	#endregion
	#region SyncStatus class

	public class SyncStatus
	{
		private Operations operation;
		private DateTime time;
		private int result;

		public Operations Operation { get => operation; set => operation = value; }
		public DateTime Time { get => time; set => time = value; }
		public int Result { get => result; set => result = value; }

		unsafe internal SyncStatus(OperationStatus.OperationStatusEntry* Data)
		{
			// The native eOperation is cast with no check, so a code missing from Operations is
			// kept as a bare number.
			operation = (Operations)Data->eOperation;
			result = Data->nResult;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
		}

		public SyncStatus()
		{
		}

		/// <summary>
		/// Explicit values map the native operation codes. ModbusClientStatusReceiving is 31
		/// although it is listed before 25, so new members need the native number, not the next one
		/// in the list.
		/// </summary>
		public enum Operations
		{
			Unknown = 0,
			Connection = 1,
			AppConnection = 2,
			ServerInitialization = 3,
			ServerSynchronizationStarted = 4,
			ServerSynchronizationPreparing = 5,
			RemoteConfigurationReceiving = 6,
			DefaultStorageCreation = 7,
			ArchiveStatisticReceiving = 8,
			OpcStatusReceiving = 9,
			VcaStatusReceiving = 10,
			HealthStatusReceiving = 11,
			PerformanceStatusReceiving = 12,
			ArchiveStatusReceiving = 13,
			ConfigurationSynchronization = 14,
			ServerSynchronizationCompleted = 15,
			IndicatorStatusReceiving = 16,
			ReplicationDataUpdating = 17,
			SessionStatusReceiving = 18,
			VAHistoryChannelsReceiving = 19,
			TagsSynchronizationPreparing = 20,
			TagsSynchronization = 21,
			OperationStatusReceiving = 22,
			DataProviderResourcesReceiving = 23,
			MqttClientStatusReceiving = 24,
			ModbusClientStatusReceiving = 31,
			GsmModemStatusReceiving = 25,
			DatabaseStatusReceiving = 26,
			AuthenticationDataSynchronization = 27,
			DataSourceStatusReceiving = 28,
			MailSenderStatusReceiving = 29,
			ExternalUserGroupStatusReceiving = 30
		}
	}
	#endregion
	#region ExternalAuditSyncStatus class

	public class ExternalAuditSyncStatus
	{
		private Operations operation;
		private DateTime time;
		private int result;

		public Operations Operation { get => operation; set => operation = value; }
		public DateTime Time { get => time; set => time = value; }
		public int Result { get => result; set => result = value; }

		unsafe internal ExternalAuditSyncStatus(OperationStatus.ExternalAuditOperationData* Data)
		{
			// Follows the same copy pattern as SyncStatus, but uses its own smaller Operations
			// enum for external audit work.
			operation = (Operations)Data->nOperation;
			result = Data->nResult;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
		}

		public ExternalAuditSyncStatus()
		{
		}

		public enum Operations
		{
			Unknown = 0,
			CheckConnection = 1,
			GetLastRecord = 2,
			GetLocalRecords = 3,
			InsertRecords = 4
		}
	}
	#endregion
	#region VaHistoryExternalDbStatus class

	public class VaHistoryExternalDbStatus
	{
		private Operations operation;
		private DateTime time;
		private int result;

		public Operations Operation { get => operation; set => operation = value; }
		public DateTime Time { get => time; set => time = value; }
		public int Result { get => result; set => result = value; }

		unsafe internal VaHistoryExternalDbStatus(OperationStatus.VaHistoryOperationData* Data)
		{
			// Copies the operation, result and time of the last VA history database operation in
			// the same way as the other operation statuses.
			operation = (Operations)Data->nOperation;
			result = Data->nResult;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
		}

		public VaHistoryExternalDbStatus()
		{
		}

		public enum Operations
		{
			Unknown = 0,
			CheckConnection = 1,
			UpdateChannelList = 2,
			InsertRecords = 3
		}
	}
	#endregion

	#region CloudServiceStatus class

	public class CloudServiceStatus
	{
		private Operations operation;
		private DateTime time;
		private int result;

		public Operations Operation { get => operation; set => operation = value; }
		public DateTime Time { get => time; set => time = value; }
		public int Result { get => result; set => result = value; }

		unsafe internal CloudServiceStatus(OperationStatus.CloudOperationData* Data)
		{
			operation = (Operations)Data->nOperation;
			// Result is filled from the native nError field, not from a result field as in the
			// other operation statuses.
			result = Data->nError;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
		}

		public CloudServiceStatus()
		{
		}

		public enum Operations
		{
			Unknown = 0,
			ConfigUpdate = 1,
			MappingPorts = 2,
			TestConnect = 3,
			UpnpUpdate = 4,
			ServersPortMappingStatusUpdate = 5,
			/// <summary>
			/// UpdateServerInfoOnCloudServer is 13 even though it is listed sixth, so the values
			/// must be kept as numbered rather than by their order in the list.
			/// </summary>
			UpdateServerInfoOnCloudServer = 13,
			CreateHolePunchingSession = 6,
			ConnectToRendezvousServer = 7,
			RendezvousServerResponseProcessing = 8,
			RendezvousServerClientRegistration = 9,
			RendezvousServerConnectionRequest = 10,
			RendezvousServerListenRequest = 11,
			RendezvousServerErrorResponse = 12
		}
	}
	#endregion

	#region GenericStatus classes

	public class StatusProblem
	{
		private bool isCritical;
		private ServerErrorCode error;
		private string errorText;

		/// <summary>
		/// IsCritical marks a problem as critical, and ErrorText holds the native text copied next
		/// to the code.
		/// </summary>
		public bool IsCritical { get => isCritical; set => isCritical = value; }
		public ServerErrorCode Error { get => error; set => error = value; }
		public string ErrorText { get => errorText; set => errorText = value; }
	}

	public class GenericStatus
	{
		private int id;
		private DateTime time;
		private List<StatusProblem> problems;

		public int Id { get => id; set => id = value; }
		public DateTime Time { get => time; set => time = value; }
		public List<StatusProblem> Problems { get => problems; set => problems = value; }

		/// <summary>
		/// Builds the Problems list by walking the native problem array, one StatusProblem per
		/// entry.
		/// </summary>
		unsafe internal GenericStatus(CGenericStatus* Data)
		{
			problems = new List<StatusProblem>();
			id = Data->nId;
			DateTime dateTime = DateTime.FromOADate(Data->dTime);
			time = dateTime;
			uint index = 0u;
			// The count is read once as an unsigned bound. A count of 0 skips the loop and leaves
			// an empty list, which IsUnknown then reports as true.
			uint nProblemCount = (uint)Data->sProblems.nCount;
			while (index != nProblemCount)
			{
				// nCount is read again on every pass. If it has dropped below the current index,
				// ThrowExceptionForHR raises the exception for that HRESULT, and the return is
				// reached only if no exception is thrown.
				if (index >= (uint)Data->sProblems.nCount)
				{
					Marshal.ThrowExceptionForHR(unchecked((int)0x80070057));
					return;
				}
				// Pointer arithmetic steps by whole CStatusProblem elements, so index 2 points at
				// the third entry.
				CStatusProblem* ptr = Data->sProblems.aProblemList + index;
				StatusProblem statusProblem = new StatusProblem();
				statusProblem.Error = (ServerErrorCode)ptr->nError;
				statusProblem.ErrorText = new string(ptr->sErrorText);
				// The critical flag is taken from the first byte of the native problem struct, and
				// any nonzero byte means critical.
				statusProblem.IsCritical = *(byte*)ptr != 0;
				problems.Add(statusProblem);
				index++;
			}
		}

		/// <summary>
		/// The parameterless constructor also creates an empty list, so a new GenericStatus counts
		/// as unknown and not inactive.
		/// </summary>
		public GenericStatus()
		{
			problems = new List<StatusProblem>();
		}

		/// <summary>
		/// Only the first problem is checked: the status is inactive when that entry's code is
		/// FALSE_OR_UNKNOWN. A null or empty list returns false.
		/// </summary>
		public bool IsInactive()
		{
			List<StatusProblem> list = problems;
			if (list != null && list.Count > 0)
			{
				return problems[0].Error == ServerErrorCode.FALSE_OR_UNKNOWN;
			}
			return false;
		}

		/// <summary>
		/// True when the list is null or empty. With at least one problem this returns false, so a
		/// status whose first problem is not FALSE_OR_UNKNOWN is neither unknown nor inactive.
		/// </summary>
		public bool IsUnknown()
		{
			List<StatusProblem> list = problems;
			if (list != null && list.Count > 0)
			{
				return false;
			}
			return true;
		}
	}
	#endregion
}
