/*
 * Wraps a native HTTPS certificate record in a managed object hierarchy.
 * NativeHttpsCertificateBase allocates the native struct in its constructor and frees it once,
 * from Dispose or the finalizer. The CentralServer classes read and write that struct through the
 * m_pData pointer. HttpsCertificateBase adds object identity, serialization delegated to
 * CSObjectRecord, and cloning that copies the native record into a new instance. HttpsResourceBase
 * adds resource fields, and HttpsCertificate adds password access and clearing of certificate
 * data. After Dispose m_pData is null, so any accessor that dereferences it fails.
 */
using System;
using System.Runtime.ExceptionServices;


namespace VMS.Shared
{
	public partial class NativeHttpsCertificateBase : IDisposable
	{
		/// <summary>
		/// The native record is owned by this instance and lives from construction until
		/// ReleaseData.
		/// </summary>
		protected unsafe CentralServer.CHttpsCertificateData *	m_pData;

		~NativeHttpsCertificateBase()
		{
			Dispose( false );
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose( bool bDisposing )
		{
			// Both the Dispose and finalizer paths only free the native record, so bDisposing
			// makes no difference here.
			ReleaseData();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected unsafe NativeHttpsCertificateBase()
		{
			// The same size and trailing arguments are passed to NativeRecord.Free in ReleaseData,
			// and the two calls must stay in step.
			m_pData = (CentralServer.CHttpsCertificateData*)NativeRecord.Allocate(sizeof(CentralServer.CHttpsCertificateData), 4, 16);
		}

		private unsafe void ReleaseData()
		{
			// The field is cleared before freeing, so a second Dispose finds null and does
			// nothing.
			CentralServer.CHttpsCertificateData* p = m_pData;
			if (p != null)
			{
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CHttpsCertificateData), 4, 16);
			}
		}
	}
}

namespace CentralServer
{
	public abstract class HttpsCertificateBase : VMS.Shared.NativeHttpsCertificateBase, ICSObject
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

		protected HttpsCertificateBase( OBJECT_TYPE ObjectType )
		{
			m_ObjectType	= ObjectType;
			// New objects belong to the Configuration database unless DatabaseType is changed.
			_DatabaseType	= CentralServer.DatabaseType.Configuration;
		}

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual HttpsCertificate CloneEx()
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
				// Ids 1 through 100 are system objects: 100 is one, while 101 and 0 are not. The
				// upper bound matches LastSystemObjectId.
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

		protected virtual unsafe HttpsCertificate CloneInstance()
		{
			// CreateEmpty supplies a fresh native record, and a derived override must return an
			// HttpsCertificate or the cast throws. Only the native record and DatabaseType carry
			// over; the managed byte arrays in HttpsCertificate are not copied.
			HttpsCertificate oClone = (HttpsCertificate)CreateEmpty();
			Module1.CopyHttpsCertificateData( oClone.m_pData, m_pData );
			oClone._DatabaseType = _DatabaseType;
			return oClone;
		}

		protected virtual object CreateEmpty()
		{
			return new HttpsCertificate();
		}

		internal unsafe void SetAsVariant( tagVARIANT * vData )
		{
			// Converts only the Values part of the native record into the caller's variant array.
			Module1.HttpsCertificateToVariant( &m_pData->Values, (NativeLists.CComVariantArray*)vData );
		}

		/// <summary>
		/// The pointer stays owned by this object and is invalid once it is disposed.
		/// </summary>
		internal unsafe CHttpsCertificateData * GetNativeData()
		{
			return m_pData;
		}
	}

	public abstract class HttpsResourceBase : HttpsCertificateBase, IResource
	{
		protected HttpsResourceBase( OBJECT_TYPE ObjectType ) : base( ObjectType )
		{
		}

		public virtual unsafe string Title
		{
			get { return new string( m_pData->Title ); }
			// CSObjectRecord.SetTitle writes the new title straight into the native record.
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

		/// <summary>
		/// A get-only auto-property with no initializer, so it returns the enum default unless a
		/// derived class overrides it.
		/// </summary>
		public virtual ResourceType Type
		{
			get;
		}

		public virtual unsafe void AccessToData( IResourceDataAccessor DataAccessor )
		{
			// Hands the same native pointer over, viewed as resource data.
			DataAccessor.SetDataPtr( (CResourceData*)m_pData );
		}
	}

	public abstract class HttpsCertificateResourceBase : HttpsResourceBase
	{
		public HttpsCertificateResourceBase() : base( OBJECT_TYPE.HttpsCertificate )
		{
		}
	}

	public class HttpsCertificate : HttpsCertificateResourceBase
	{
		private byte [] privateKeyData_;
		private byte [] certificateData_;

		/// <summary>
		/// The password of the certificate (if applicable).
		/// </summary>
		public string Password
		{
			get { unsafe { return new string( m_pData->Password.pszPassword ); } }
		}

		/// <summary>
		/// Indicates whether a password has been set for the certificate.
		/// </summary>
		public bool IsPasswordSet
		{
			// A password counts as set only when its stored length is positive.
			get { unsafe { return m_pData->Password.iPasswordLength > 0; } }
		}

		/// <summary>
		/// Resets the password associated with this object to a blank string.
		/// </summary>
		public unsafe void ResetPassword()
		{
			// Does nothing when no password is stored; otherwise it clears the secure string and
			// then zeroes the length, so IsPasswordSet reads false.
			if ( m_pData->Password.iPasswordLength > 0 )
			{
				CommonData.ResetSecureString( &m_pData->Password );
				m_pData->Password.iPasswordLength = 0;
			}
		}

		/// <summary>
		/// Resets the certificate and private key data.
		/// </summary>
		public unsafe void ResetCertificate()
		{
			// Drops the managed buffers and zeroes the native length fields; nothing else in the
			// native record is changed.
			privateKeyData_			= null;
			certificateData_		= null;
			m_pData->KeyLength		= 0;
			m_pData->CertLength		= 0;
		}
	}
}
