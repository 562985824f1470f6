/*
 * Wraps a native OPC client configuration record in managed classes. NativeDataObjectBase
 * allocates the record on construction and frees it once through Dispose or the finalizer.
 * OpcClientConfigBase adds identity, serialization delegated to CSObjectRecord, and cloning that
 * copies the native record into a new instance. The two resource layers add title, folder and
 * version fields plus an enabled flag stored as an int. OpcClientConfig exposes the server id as
 * read/write and the connection strings as read-only copies.
 */
using System;
using System.Runtime.ExceptionServices;


namespace VMS.Shared
{
	public partial class NativeDataObjectBase : IDisposable
	{
		protected unsafe CentralServer.COpcClientConfigData *	m_pData;

		~NativeDataObjectBase()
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

		protected unsafe NativeDataObjectBase()
		{
			// Allocation and the matching Free in ReleaseData must use identical size and trailing
			// arguments.
			m_pData = (CentralServer.COpcClientConfigData*)NativeRecord.Allocate(sizeof(CentralServer.COpcClientConfigData), 4, 16);
		}

		private unsafe void ReleaseData()
		{
			CentralServer.COpcClientConfigData* p = m_pData;
			// The pointer is cleared before the free, so a second release finds null and returns.
			if (p != null)
			{
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.COpcClientConfigData), 4, 16);
			}
		}
	}
}

namespace CentralServer
{
	public abstract class OpcClientConfigBase : VMS.Shared.NativeDataObjectBase, ICSObject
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

		protected OpcClientConfigBase( OBJECT_TYPE ObjectType )
		{
			m_ObjectType	= ObjectType;
			_DatabaseType	= CentralServer.DatabaseType.Configuration;
		}

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual OpcClientConfig CloneEx()
		{
			return CloneInstance();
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
				// Ids 1 through 100 are system objects; 0 and 101 are not.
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

		protected virtual unsafe OpcClientConfig CloneInstance()
		{
			// CreateEmpty provides a new native record, and the cast requires it to be an
			// OpcClientConfig. The native data is copied in and DatabaseType is carried over
			// separately.
			OpcClientConfig oClone = (OpcClientConfig)CreateEmpty();
			Module1.CopyOpcClientConfigData( oClone.m_pData, m_pData );
			oClone._DatabaseType = _DatabaseType;
			return oClone;
		}

		protected virtual object CreateEmpty()
		{
			return new OpcClientConfig();
		}

		internal unsafe void SetAsVariant( tagVARIANT * vData )
		{
			// Only the Values part of the native record is converted into the variant array.
			Module1.ConfigToVariant( &m_pData->Values, (NativeLists.CComVariantArray*)vData );
		}
	}

	public abstract class ResourceObjectBase8 : OpcClientConfigBase, IResource
	{
		protected ResourceObjectBase8( OBJECT_TYPE ObjectType ) : base( ObjectType )
		{
		}

		public virtual unsafe string Title
		{
			get { return new string( m_pData->Title ); }
			set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
		}

		public virtual unsafe int FolderId
		{
			get { return m_pData->FolderId; }
			set { m_pData->FolderId = value; }
		}

		public virtual unsafe int ResourceVersion
		{
			get { return m_pData->ResourceVersion; }
		}

		public virtual ResourceType Type
		{
			get;
		}

		public virtual unsafe void AccessToData( IResourceDataAccessor DataAccessor )
		{
			DataAccessor.SetDataPtr( (CResourceData*)m_pData );
		}
	}

	public abstract class OpcClientConfigResourceBase : ResourceObjectBase8
	{
		public OpcClientConfigResourceBase() : base( OBJECT_TYPE.OpcClientConfig )
		{
		}
	}

	public abstract class EnableableResourceBase2 : OpcClientConfigResourceBase, IEnableable
	{
		public virtual unsafe bool IsEnabled
		{
			// Only a stored 1 reads as enabled, and the setter always writes 1 or 0.
			get { return m_pData->Enabled == 1; }
			set { m_pData->Enabled = value ? 1 : 0; }
		}
	}

	public class OpcClientConfig : EnableableResourceBase2
	{
		public unsafe int ServerId
		{
			get { return m_pData->ServerId; }
			set { m_pData->ServerId = value; }
		}

		public unsafe string Host
		{
			// Each read builds a new string from the native buffer; there is no setter at this
			// level.
			get { return new string( m_pData->Host ); }
		}

		public unsafe string ProgId
		{
			get { return new string( m_pData->ProgId ); }
		}

		public unsafe string User
		{
			get { return new string( m_pData->User ); }
		}

		public unsafe string Password
		{
			// Returns the stored password as a plain string on every call.
			get { return new string( m_pData->Password.pszPassword ); }
		}

		public unsafe bool IsPasswordSet
		{
			get { return m_pData->Password.iPasswordLength > 0; }
		}

		public unsafe void ResetPassword()
		{
			// Skips the reset when no password is stored; otherwise it clears the secure string
			// and zeroes its length so IsPasswordSet turns false.
			if ( m_pData->Password.iPasswordLength > 0 )
			{
				CommonData.ResetSecureString( &m_pData->Password );
				m_pData->Password.iPasswordLength = 0;
			}
		}
	}
}
