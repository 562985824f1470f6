/*
 * Visual groups follow the same pattern as layout groups: a chain of abstract bases over a native
 * resource record reached through m_pData. VisualGroupBase holds identity, the system-object test,
 * cloning and variant export. VisualGroupResourceBase adds title, folder and version, and
 * VisualGroupResource fixes the VisualGroup object type. Properties act on the record in place,
 * and serialization and the parent id go through CSObjectRecord.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
public abstract class VisualGroupBase: DisposableBase, ICSObject
{
	public virtual byte[] SerializeToByteArray()
	{
		return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
	}

	public virtual int GetParentResourceId()
	{
		return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
	}

	public OBJECT_TYPE m_ObjectType;
	protected DatabaseType _DatabaseType;
	
	protected VisualGroupBase(OBJECT_TYPE ObjectType)
	{
		m_ObjectType = ObjectType;
		_DatabaseType = DatabaseType.Configuration;
	}

	public virtual object Clone()
	{
		return CloneInstance();
	}

	public virtual VisualGroup CloneEx()
	{
		return CloneInstance();
	}

	#region ICSObject Members

	public virtual CSObjectTypes ObjectType
	{
		get
		{
			return (CSObjectTypes)m_ObjectType;
		}
	}

	public virtual unsafe int Id
	{
		get
		{
			return (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
		}
		set
		{
			(*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId = (global::System.Int32)value;
		}
	}

	public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
	{
		ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
	}

	public virtual unsafe bool IsSystemObject
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			int nTemp;
			int id = (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
			// Only ids in 1..100 are system objects, so id 1 gives true and id 0 gives false.
			if (id <= LastSystemObjectId && id > 0)
				nTemp = 1;
			else
				nTemp = 0;
			return (byte)nTemp != 0;
		}
	}

	public static int LastSystemObjectId
	{
		get
		{
			return 100;
		}
	}


	public virtual ObjectId ObjectId
	{
		get
		{
			ObjectId ret = default(ObjectId);

			int id = Id;
			CSObjectTypes t = ObjectType;
			ret.Type = t;
			ret.Id = id;

			return ret;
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
	#endregion

	/// <summary>
	/// Creates an empty VisualGroup via the virtual CreateEmpty and copies the native record into
	/// it. The database type is copied afterwards because it is kept in a managed field and is not
	/// part of that record copy.
	/// </summary>
	unsafe protected virtual VisualGroup CloneInstance()
	{
		VisualGroup newObj = (VisualGroup)CreateEmpty();
		Module1.CopyResourceData(newObj.m_pData, m_pData);
		newObj._DatabaseType = _DatabaseType;
		return newObj;
	}

	protected virtual Object CreateEmpty()
	{
		return new VisualGroup();
	}

	internal unsafe void SetAsVariant(tagVARIANT* vData)
	{
		// Uses the same client unit group export as layout groups, on the record address plus 4
		// bytes.
		Module1.SetClientUnitGroupAsVariant((ClientUnitGroupFields*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
	}
}

public abstract class VisualGroupResourceBase: VisualGroupBase, IResource
{
	protected VisualGroupResourceBase(OBJECT_TYPE ObjectType)
		: base(ObjectType)
	{
	}

	public virtual unsafe string Title
	{
		get
		{
			return new string((char*)((*(global::CentralServer.CResourceData*)m_pData).Title.m_T)); 
		}
		set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
	} 

	public virtual unsafe int FolderId
	{
		get
		{
			return (*(global::CentralServer.CResourceData*)m_pData).g_nFolderId;
		}

		set
		{
			(*(global::CentralServer.CResourceData*)m_pData).g_nFolderId = (global::System.Int32)value;
		}
	}

	public virtual unsafe int ResourceVersion
	{
		get
		{
			// Read-only: the version is taken from the record header and has no setter here.
			return (*(global::CentralServer.CResourceData*)m_pData).VmsObjectHeader.g_nVersion;
		}
	}

	public abstract ResourceType Type
	{
		get;
	}

	public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
	{
		DataAccessor.SetDataPtr((CResourceData*)m_pData);
	}
}

public abstract class VisualGroupResource: VisualGroupResourceBase
{
	/// <summary>
	/// Fixes OBJECT_TYPE.VisualGroup for every VisualGroup, which is why clones need not copy
	/// m_ObjectType.
	/// </summary>
	public VisualGroupResource()
		: base(OBJECT_TYPE.VisualGroup)
	{
	}
}

/// <summary>
/// visual group resource
/// </summary>
public class VisualGroup: VisualGroupResource
{
	public override ResourceType Type
	{
		get { return ResourceType.VisualGroup; }
	}
}
}
