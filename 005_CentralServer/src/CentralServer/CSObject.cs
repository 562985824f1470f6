/*
 * Wraps native records in managed objects by reading and writing fields at fixed byte offsets from
 * a raw pointer. StorageDirectoryBase provides the shared object behaviour over the record in
 * m_pData: the id at byte 4, object type, database kind, cloning by native copy and variant
 * export. The Camio classes and ActiveGuardServiceConfiguration copy native data into managed
 * strings and lists in their constructors or CopyFrom, and after that they no longer read the
 * source pointer. CamioCamera is the exception in one respect: it keeps a native password record
 * of its own, and only Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using VMS.Shared;
using NativeLists;

namespace CentralServer
{
    /// <summary>
    /// Shared object layer over the storage directory record; every data member adds a byte offset
    /// to m_pData, which comes from the base class.
    /// </summary>
    public abstract class StorageDirectoryBase : NativeStorageDirectoryBase, ICSObject
    {
        /// <summary>
        /// Passes the whole object to CSObjectRecord, which produces the bytes; a subclass can
        /// override this.
        /// </summary>
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

		/// <summary>
		/// Set by the constructor; ObjectType casts it to CSObjectTypes on each read.
		/// </summary>
		public OBJECT_TYPE m_ObjectType;
        /// <summary>
        /// This setting is managed only and is not part of the native record, so CloneInstance
        /// copies it separately.
        /// </summary>
        protected DatabaseType _DatabaseType;

        protected StorageDirectoryBase(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
            // New objects use the configuration database until DatabaseType is set.
            _DatabaseType = DatabaseType.Configuration;
        }
		
		public virtual object Clone()
		{
			return CloneInstance();
		}		

		public virtual StorageDirectory CloneEx()
		{
			return (StorageDirectory)CloneInstance();
		}

		public virtual CSObjectTypes ObjectType
		{
			get
			{
				return (CSObjectTypes)m_ObjectType;
			}
		}
        /// <summary>
        /// The 32-bit id lives at byte 4 of the native record, and the setter writes it there
        /// directly.
        /// </summary>
        public virtual int Id
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)m_pData + 4);
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 4) = value;
				}
			}
		}
		public virtual void AccessToData(IObjectDataAccessor ObjectDataAccessor)
		{
			unsafe
			{
				ObjectDataAccessor.SetDataPtr((IObjectData*)(m_pData));
			}
		}
        /// <summary>
        /// True only for ids 1 through LastSystemObjectId: id 100 is a system object, while 0, any
        /// negative id and 101 are not.
        /// </summary>
        public virtual bool IsSystemObject
		{
			get
			{
				unsafe
				{
					int nId = *(int*)((byte*)m_pData + 4);
					return nId <= LastSystemObjectId && nId > 0;
				}
			}
        }
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }
        public virtual DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                _DatabaseType = value;
            }
        }
        /// <summary>
        /// Builds a new ObjectId on every read from the current type and Id, so a result taken
        /// earlier does not follow later Id changes.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId obj = new ObjectId();

                int nId = Id;
                CSObjectTypes ObjectType = this.ObjectType;

                obj.Type = ObjectType;
                obj.Id = nId;

                return obj;
            }
        }

        /// <summary>
        /// Gets a fresh instance from the virtual CreateEmpty, so subclasses can return their own
        /// type. It copies the native record into that instance through Module1 and then copies the
        /// managed DatabaseType, which lies outside the record. The object type comes from the new
        /// instance's own constructor.
        /// </summary>
        protected virtual StorageDirectory CloneInstance()
		{
			// The cast throws InvalidCastException if an override of CreateEmpty returns anything
			// other than a StorageDirectory.
			StorageDirectory Directory = (StorageDirectory)CreateEmpty();

			unsafe
			{
				Module1.CopyStorageDirectoryData(Directory.m_pData, m_pData);
			}

			Directory._DatabaseType = _DatabaseType;

			return Directory;
		}
		protected virtual object CreateEmpty()
		{
			return new StorageDirectory();
		}
        /// <summary>
        /// The field block passed to Module1 starts at byte 4, the same place as Id, and goes in
        /// together with the variant pointer.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetStorageDirectoryAsVariant((StorageDirectoryFields*)((byte*)m_pData + 4), (CComVariantArray*)vData);
        }
        /// <summary>
        /// Returns the pointer held in m_pData; StorageDirectory's properties add their byte
        /// offsets to it.
        /// </summary>
        internal unsafe CServerStorageDirectoryData* GetNativeData()
        {
            return m_pData;
        }
    }

	/// <summary>
	/// Managed copy of a native box entry that holds three string pointers, at bytes 0, 4 and 8.
	/// </summary>
	public class CamioBox
	{
		public string Identifier { get; set; }
        public string Name { get; set; }
        public string MacAddress { get; set; }

        internal unsafe CamioBox(CCamioBox* Data)
		{
			CopyFrom(Data);
		}
		public CamioBox()
		{
		}
		/// <summary>
		/// Each pointer's null-terminated characters are copied into a new managed string, so later
		/// changes to the native entry do not reach this object.
		/// </summary>
		internal unsafe void CopyFrom(CCamioBox* Data)
		{
			this.Identifier = new string(*(char**)Data);

			this.Name = new string(*(char**)((byte*)Data + 4));

			this.MacAddress = new string(*(char**)((byte*)Data + 8));
		}
	}

	public partial class CamioCamera : IDisposable
	{
		/// <summary>
		/// Values of the status int at byte 4 of the password record; IsPasswordSet treats any
		/// positive status as set.
		/// </summary>
		private const int PasswordStatusPlainText = 1;
		private const int PasswordStatusEncrypted = 2;

		/// <summary>
		/// Password record allocated by the constructor and destroyed by CleanupPassword: a string
		/// pointer at byte 0 and a status int at byte 4. It is null after Dispose.
		/// </summary>
		internal unsafe CPassword* m_pPassword;

		/// <summary>
		/// Owns a password record of its own (the 8-byte string and status the camera record keeps
		/// at 20), which CopyFrom fills from the native camera.
		/// </summary>
		internal unsafe CamioCamera(CCamioCamera* Data)
		{
			// Allocated before CopyFrom runs, because CopyFrom copies the password only when this
			// record exists.
			m_pPassword = (CPassword*)VMS.Shared.NativeRecord.Allocate(sizeof(CPassword), 8, 0);
			CopyFrom(Data);
		}
			
		/// <summary>
		/// Destroys the password through Module1, frees the 8-byte record and nulls the field, so a
		/// second call finds null and does nothing.
		/// </summary>
		private unsafe void CleanupPassword()
		{
			unsafe
			{
				CPassword* pPassword = m_pPassword;					
				if (pPassword != null)
				{
					Module1.DestroyPassword(pPassword);
					Module1.delete((void*)pPassword, 8u);
					m_pPassword = null;
				}
			}
		}
		public string Name { get; set; }
        public string BoxIdentifier { get; set; }
        public string BoxName { get; set; }
        public int ChannelId { get; set; }
        public string UserName { get; set; }

		/// <summary>
		/// Any positive status counts as set, so both plain text (1) and encrypted (2) give true; a
		/// status of 0 or a missing record gives false.
		/// </summary>
		public bool IsPasswordSet
		{
			get
			{
				unsafe
				{
					CPassword* pPassword = m_pPassword;
					if (pPassword != null)
					{
						if (*(int*)((byte*)pPassword + 4) > 0)
							return true;
						else
							return false;
					}
					else
						return false;
				}
			}			
		}			
		public bool IsPasswordEncrypted
		{
			get
			{
				unsafe
				{
					CPassword* pPassword = m_pPassword;
					if (pPassword != null)
					{
						if (*(int*)((byte*)pPassword + 4) == PasswordStatusEncrypted)
							return true;
						else
							return false;
					}
					else
						return false;
				}
			}
		}
		public bool IsPasswordPlainText
		{
			get
			{
				unsafe
				{
					CPassword * pPassword = m_pPassword;
					if (pPassword != null)
					{
						if (*(int*)((byte*)pPassword + 4) == PasswordStatusPlainText)
							return true;
						else
							return false;
					}
					else
						return false;
				}
			}
		}
		/// <summary>
		/// Returns the stored string whatever its status, plain or encrypted, and returns null once
		/// the record has been released.
		/// </summary>
		public unsafe string GetRawPassword()
		{
			CPassword* pPassword = m_pPassword;
            if (pPassword == null)
				return null;			
			return new string(*(char**)pPassword);
		}
		/// <summary>
		/// Acts only when a password is set: it clears the string through Module1 and sets the
		/// status to 0, so resetting an unset password does nothing.
		/// </summary>
		public unsafe void ResetPassword()
		{
			CPassword* pPassword = m_pPassword;
			if (pPassword != null)
			{
				if (*(int*)((byte*)pPassword + 4) > 0)
				{
					Module1.ResetPasswordString((ElementHandle*)pPassword);
					*(int*)((byte*)pPassword + 4) = 0;
				}
			}
		}
		/// <summary>
		/// Reads the native camera entry: strings at bytes 0, 4, 12 and 16, the channel int at 8
		/// and the password record at 20. The password string is assigned through Module1 and its
		/// status is copied separately; both are skipped when this object has no password record.
		/// </summary>
		internal unsafe void CopyFrom(CCamioCamera *Data)
		{
            Name = new string(*(char**)Data);

			BoxIdentifier = new string(*(char**)((byte*)Data + 4));

			BoxName = new string(*(char**)((byte*)Data + 12));

			ChannelId = *(int*)((byte*)Data + 8);

            UserName = new string(*(char**)((byte*)Data + 16));
			if (m_pPassword != null)
            {
                CPassword* pSrcPassword = (CPassword*)((byte*)Data + 20);
                CPassword* pDstPassword = m_pPassword;
				Module1.AssignString((StringRef*)pDstPassword, (StringRef*)pSrcPassword);
				*(int*)((byte*)pDstPassword + 4) = *(int*)((byte*)pSrcPassword + 4);
            }
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			CleanupPassword();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public class CamioEvent
	{
		public string Identifier { get; set; }
        public string Query { get; set; }

        internal unsafe CamioEvent(CCamioEvent* Data)
		{
			CopyFrom(Data);
		}
		/// <summary>
		/// A new event gets a fresh identifier written as a braced GUID in upper case; Query stays
		/// null until set.
		/// </summary>
		public CamioEvent()
		{			
			Guid guid = Guid.NewGuid();
			Identifier = guid.ToString("B").ToUpper();
		}
		/// <summary>
		/// Identifier is read from byte 0 and Query from byte 4 of the native event, and each is
		/// copied into a new string.
		/// </summary>
		internal unsafe void CopyFrom(CCamioEvent* Data)
		{
            Identifier = new string(*(char**)Data);

            Query = new string(*(char**)((byte*)Data + 4));
		}
	}

	public class CamioServiceConfiguration
	{
		/// <summary>
		/// The standard invalid-argument HRESULT, passed to Module1.AtlThrow when an index is not
		/// below the count.
		/// </summary>
		private const int E_INVALIDARG = unchecked((int)0x80070057);

		public string Token { get; set; }
		public string ClientId { get; set; }
		public string ClientSecret { get; set; }
		public string PublicUrl { get; set; }
		public string ServerHost { get; set; }

		public List<CamioCamera> Cameras { get; set; }
		public List<CamioEvent> Events { get; set; }

		internal unsafe CamioServiceConfiguration(CCamioService* Data)
		{
			CopyFrom(Data);
		}
		public CamioServiceConfiguration()
        {
			Cameras = new List<CamioCamera>();
			Events = new List<CamioEvent>();
        }
		/// <summary>
		/// Reads strings at bytes 4 through 20, the camera array pointer at 24 with its count at
		/// 28, and the event array pointer at 40 with its count at 44. Both lists are replaced
		/// rather than appended to, so a repeat call leaves only the new entries.
		/// </summary>
		internal unsafe void CopyFrom(CCamioService* Data)
		{
			Token = new string(*(char**)((byte*)Data + 4));

			ClientId = new string(*(char**)((byte*)Data + 8));

			ClientSecret = new string(*(char**)((byte*)Data + 12));

			PublicUrl = new string(*(char**)((byte*)Data + 16));

			ServerHost = new string(*(char**)((byte*)Data + 20));

			Cameras = new List<CamioCamera>();
			Events = new List<CamioEvent>();

			unsafe
			{
				uint index = 0;
				// Camera entries sit 28 bytes apart, so index 2 is read from the array pointer
				// plus 56.
				uint CamCount = *(uint*)((byte*)Data + 28);
				for (int CamPosition = 0; index != CamCount; ++index, CamPosition += 28)
				{
					// Re-reads the count from the record on each pass and throws through AtlThrow
					// if the index is not below it.
					if (index >= *(uint*)((byte*)Data + 28))
					{
						Module1.AtlThrow(E_INVALIDARG);
						break;
					}
					byte* p = *(byte**)((byte*)Data + 24) + CamPosition;
					// Each camera allocates its own password record, so the cameras in this list
					// hold native memory until they are disposed.
					Cameras.Add(new CamioCamera((CCamioCamera*)p));
				}
			}
			unsafe
			{
				uint index = 0;
				// Event entries sit 8 bytes apart, so index 3 starts 24 bytes into the event
				// array.
				uint EventCount = *(uint*)((byte*)Data + 44);
				while (index != EventCount)
				{
					if (index >= *(uint*)((byte*)Data + 44))
					{
						Module1.AtlThrow(E_INVALIDARG);
						break;
					}
					byte* p = *(byte**)((byte*)Data + 40) + (int)index * 8;
					Events.Add(new CamioEvent((CCamioEvent*)p));
					++index;
				}
			}
		}
	}

	public class ActiveGuardServiceConfiguration
	{
		public string ConfigJson { get; set; }

		/// <summary>
		/// Only the JSON string at byte 0 of the native record is copied.
		/// </summary>
		internal unsafe ActiveGuardServiceConfiguration(ActiveGuard.CServiceConfiguration* Data)
		{
            ConfigJson = new string(*(char**)Data);
		}
		public ActiveGuardServiceConfiguration()
		{
		}
		internal unsafe void CopyFrom(ActiveGuard.CServiceConfiguration* Data)
		{
            ConfigJson = new string(*(char**)Data);
		}
	}
}
