/*
 * Wraps a native server-directory key record in managed classes. NativeDirectoryKeyBase allocates
 * the record when constructed and frees it once through Dispose or the finalizer. DirectoryKeyBase
 * adds identity, serialization delegated to CSObjectRecord, cloning, and conversion to a variant.
 * DirectoryKey exposes the server and directory ids, the key GUID, the password and the
 * modification time, all read from the same native record.
 */
using System;
using System.Runtime.ExceptionServices;


namespace VMS.Shared
{
	public partial class NativeDirectoryKeyBase : IDisposable
	{
		protected unsafe CentralServer.CServerDirectoryKeyData *	m_pData;

		~NativeDirectoryKeyBase()
		{
			Dispose( false );
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose( bool bDisposing )
		{
			ReleaseData();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected unsafe NativeDirectoryKeyBase()
		{
			// The size and trailing arguments here must match those in the Free call below.
			m_pData = (CentralServer.CServerDirectoryKeyData*)NativeRecord.Allocate(sizeof(CentralServer.CServerDirectoryKeyData), 4, 36);
		}

		private unsafe void ReleaseData()
		{
			CentralServer.CServerDirectoryKeyData* p = m_pData;
			// Clearing the field before freeing makes a repeated Dispose harmless.
			if (p != null)
			{
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CServerDirectoryKeyData), 4, 36);
			}
		}
	}
}

namespace CentralServer
{
	public abstract class DirectoryKeyBase : VMS.Shared.NativeDirectoryKeyBase, ICSObject
	{
		public virtual byte[] SerializeToByteArray()
		{
			return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
		}

		public virtual int GetParentResourceId()
		{
			return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
		}

		public OBJECT_TYPE			m_ObjectType;
		protected DatabaseType		_DatabaseType;

		protected DirectoryKeyBase( OBJECT_TYPE ObjectType )
		{
			m_ObjectType	= ObjectType;
			_DatabaseType	= CentralServer.DatabaseType.Configuration;
		}

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual DirectoryKey CloneEx()
		{
			return CloneInstance();
		}

		/// <summary>
		/// The pointer belongs to this object and is invalid after it is disposed.
		/// </summary>
		internal unsafe CServerDirectoryKeyData * GetNativeData()
		{
			return m_pData;
		}

		public virtual CSObjectTypes ObjectType
		{
			get { return (CSObjectTypes)m_ObjectType; }
		}

		public virtual unsafe int Id
		{
			get { return m_pData->Id; }
			set { m_pData->Id = value; }
		}

		public virtual unsafe void AccessToData( IObjectDataAccessor ObjectDataAccessor )
		{
			ObjectDataAccessor.SetDataPtr( (IObjectData*)m_pData );
		}

		public virtual unsafe bool IsSystemObject
		{
			get
			{
				int iId = m_pData->Id;
				// Ids 1 through 100 count as system objects, with 100 as the last.
				return iId <= 100 && iId > 0;
			}
		}

		public static int LastSystemObjectId
		{
			get { return 100; }
		}

		public virtual ObjectId ObjectId
		{
			get
			{
				ObjectId oObjectId = new ObjectId();
				int iId = Id;
				oObjectId.Type = ObjectType;
				oObjectId.Id = iId;
				return oObjectId;
			}
		}

		public virtual DatabaseType DatabaseType
		{
			get { return _DatabaseType; }
			set { _DatabaseType = value; }
		}

		protected virtual unsafe DirectoryKey CloneInstance()
		{
			// CreateEmpty must yield a DirectoryKey for the cast to succeed; the native data is
			// then copied and DatabaseType carried over.
			DirectoryKey oClone = (DirectoryKey)CreateEmpty();
			Module1.CopyServerDirectoryKeyData( oClone.m_pData, m_pData );
			oClone._DatabaseType = _DatabaseType;
			return oClone;
		}

		protected virtual object CreateEmpty()
		{
			return new DirectoryKey();
		}

		internal unsafe void SetAsVariant( tagVARIANT * vData )
		{
			// The address of the Id field is reinterpreted as DirectoryKeyVariantData, so the
			// native layout from Id onward must match that struct.
			Module1.DirectoryKeyToVariant( (DirectoryKeyVariantData*)&m_pData->Id, (NativeLists.CComVariantArray*)vData );
		}
	}

	/// <summary>
	/// The server directory key object.
	/// </summary>
	public class DirectoryKey : DirectoryKeyBase
	{
		/// <summary>
		/// Passes the directory-key object type, converted from CSObjectTypes, to the base
		/// constructor.
		/// </summary>
		public DirectoryKey()
			: base((OBJECT_TYPE)CSObjectTypes.DirectoryKey)
		{
		}

		/// <summary>
		/// The id of the server that this key unlocks.
		/// </summary>
		public unsafe int ServerId
		{
			get { return m_pData->ServerId; }
			set { m_pData->ServerId = value; }
		}

		/// <summary>
		/// The id of the server directory that this key unlocks.
		/// </summary>
		public unsafe int DirectoryId
		{
			get { return m_pData->DirectoryId; }
			set { m_pData->DirectoryId = value; }
		}

		/// <summary>
		/// The directory key.
		/// </summary>
		public unsafe Guid Key
		{
			// Read-only; each read converts the native GUID into a new Guid value.
			get { return VMS.Shared.Conversion.FromGUID( &m_pData->Key ); }
		}

		/// <summary>
		/// Indicates whether a password has been set for the server directory key.
		/// </summary>
		public unsafe bool IsPasswordSet
		{
			get { return m_pData->Password.iPasswordLength > 0; }
		}

		/// <summary>
		/// The password of the server directory key (if applicable).
		/// </summary>
		public unsafe string Password
		{
			// Returns the stored password as a plain string built from the native buffer.
			get { return new string( m_pData->Password.pszPassword ); }
		}

		/// <summary>
		/// Resets the password associated with this object to a blank string.
		/// </summary>
		public unsafe void ResetPassword()
		{
			// Does nothing if no password is stored; otherwise it clears the secure string and
			// sets the length to 0 so IsPasswordSet reads false.
			if ( m_pData->Password.iPasswordLength > 0 )
			{
				CommonData.ResetSecureString( &m_pData->Password );
				m_pData->Password.iPasswordLength = 0;
			}
		}

		/// <summary>
		/// Indicates the date that the directory key was last modified.
		/// </summary>
		public unsafe DateTime Time
		{
			// The native value is an OLE Automation date: the whole part counts days and the
			// fraction gives the time of day, so a value ending in .5 is noon. DateTime.FromOADate
			// throws ArgumentException for values outside its range.
			get { return DateTime.FromOADate( m_pData->Time ); }
		}
	}
}
