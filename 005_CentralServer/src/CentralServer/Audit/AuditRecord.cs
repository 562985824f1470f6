/*
 * Wraps one native audit log entry. Initialize copies a CAuditLogData into the owned
 * AuditLogDataPtr buffer through NativeMethods.CopyAuditLogData and caches the four enum fields.
 * Most other properties dereference that copy on every read, so Initialize has to run before any
 * of them is used. Dispose disposes the buffer holder that every getter reads through.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer.Audit
{
	public class AuditRecord : IDisposable
	{
		/// <summary>
		/// Owned copy of the native record; it is disposed in Dispose(bool).
		/// </summary>
		private readonly AuditLogDataPtr _data = new AuditLogDataPtr();
		private EventClass _class;
		private EventType _event;
		private EventSubclass _subclass;
		private UserConnectionTypes _connectionType;
		public long Id
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->id;
				}
			}
		}
		public DateTime Time
		{
			get
			{
				unsafe
				{
					// Native times are OLE Automation doubles; for example, 1.5 becomes 31 Dec
					// 1899 at 12:00.
					return DateTime.FromOADate(_data.op_MemberSelection()->time);
				}
			}
		}
		public EventClass Class => _class;
		public EventSubclass Subclass => _subclass;
		public EventType Event => _event;
		public int Severity
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->severity;
				}
			}
		}
		public int UserId
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->userId;
				}
			}
		}
		public string UserName
		{
			get
			{
				unsafe
				{
					// new string(char*) reads up to the first null character, so every call
					// allocates a fresh string.
					return new string(_data.op_MemberSelection()->userName);
				}
			}
		}
		public int ObjectId
		{
			get
			{
				unsafe
				{
					// ObjectId reads the same userId field as UserId, and ObjectName returns
					// UserName.
					return _data.op_MemberSelection()->userId;
				}
			}
		}
		public string ObjectName => UserName;
		public int ResourceId1
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->resId1;
				}
			}
		}
		public string ResourceTitle1
		{
			get
			{
				unsafe
				{
					return new string(_data.op_MemberSelection()->resTitle1);
				}
			}
		}
		public int ResourceId2
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->resId2;
				}
			}
		}

		public string ResourceTitle2
		{
			get
			{
				unsafe
				{
					return new string(_data.op_MemberSelection()->resTitle2);
				}
			}
		}
		public int TargetId
		{
			get
			{
				unsafe
				{
					// TargetId and TargetName read resId1 and resTitle1, the same fields as
					// ResourceId1 and ResourceTitle1.
					return _data.op_MemberSelection()->resId1;
				}
			}
		}

		public string TargetName => ResourceTitle1;
		public int ServerId
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->serverId;
				}
			}
		}
		public string Text1
		{
			get
			{
				unsafe
				{
					// Text1 to Text3 come from the native json1 to json3 buffers, null-terminated.
					return new string(_data.op_MemberSelection()->json1);
				}
			}
		}

		public string Text2
		{
			get
			{
				unsafe
				{
					return new string(_data.op_MemberSelection()->json2);
				}
			}
		}

		public string Text3
		{
			get
			{
				unsafe
				{
					return new string(_data.op_MemberSelection()->json3);
				}
			}
		}

		public int Number1
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->number1;
				}
			}
		}
		public int Number2
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->number2;
				}
			}
		}
		public int Number3
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->number3;
				}
			}
		}
		public DateTime Date1
		{
			get
			{
				unsafe
				{
					// Date1 to Date3 convert OLE Automation doubles the same way Time does.
					return DateTime.FromOADate(_data.op_MemberSelection()->date1);
				}
			}
		}

		public DateTime Date2
		{
			get
			{
				unsafe
				{
					return DateTime.FromOADate(_data.op_MemberSelection()->date2);
				}
			}
		}

		public DateTime Date3
		{
			get
			{
				unsafe
				{
					return DateTime.FromOADate(_data.op_MemberSelection()->date3);
				}
			}
		}

		public int ConnectionId
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->connectionId;
				}
			}
		}

		public UserConnectionTypes ConnectionType => _connectionType;
		public string RemoteAddress
		{
			get
			{
				unsafe
				{
					return new string(_data.op_MemberSelection()->remote);
				}
			}
		}

		public int Result
		{
			get
			{
				unsafe
				{
					return _data.op_MemberSelection()->result;
				}
			}
		}

		/// <summary>
		/// The copy has to come before the casts, because the casts read from _data rather than
		/// from data.
		/// </summary>
		internal unsafe void Initialize(CAuditLogData* data)
		{
			NativeMethods.CopyAuditLogData(_data.op_Implicit(), data);
			// Enum casts do not validate, so an unlisted native code stays as a raw numeric value
			// of the enum.
			_class = (EventClass)_data.op_MemberSelection()->eventClass;
			_subclass = (EventSubclass)_data.op_MemberSelection()->eventSubclass;
			_event = (EventType)_data.op_MemberSelection()->eventType;
			_connectionType = (UserConnectionTypes)_data.op_MemberSelection()->connectionType;
		}
		/// <summary>
		/// Cleanup does nothing; releasing the buffer is left to Dispose.
		/// </summary>
		public void Cleanup()
		{
		}
		/// <summary>
		/// This attribute lets the method handle corrupted-state exceptions on the .NET Framework.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The empty try with finally makes sure the buffer disposal runs inside a finally
				// block.
				try
				{
				}
				finally
				{
					((IDisposable)_data).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// SuppressFinalize stops a finalizer from running again once disposal is done.
			GC.SuppressFinalize(this);
		}
	}
}
