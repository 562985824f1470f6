/*
 * Exposes an external database entry over its native record. ExternalDatabaseBase provides
 * identity, database kind, cloning and variant export, and ExternalDatabase adds the kind, an
 * enabled flag, configuration and title. The record keeps the id at byte 4, the kind at 12, the
 * enabled flag at 16 and string pointers at 20 and 24; ExternalDatabaseNative creates and frees
 * it.
 */
using System;
using VMS.Shared;
using NativeLists;


namespace CentralServer
{
    public abstract class ExternalDatabaseBase : ExternalDatabaseNative, ICSObject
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

        protected ExternalDatabaseBase(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual ExternalDatabase CloneEx()
		{
			return CloneInstance();
		}

		public virtual CSObjectTypes ObjectType
		{
			get
			{
				return (CSObjectTypes)m_ObjectType;
			}
		}
        /// <summary>
        /// The id sits at byte 4, the same byte where the variant field block starts.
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
        /// Ids 1 through 100 count as system objects.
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
        /// Native copy into a fresh instance from CreateEmpty, followed by the managed
        /// DatabaseType.
        /// </summary>
        protected virtual ExternalDatabase CloneInstance()
		{
			ExternalDatabase Database = (ExternalDatabase)CreateEmpty();

			unsafe
			{
				Module1.CopyExternalDatabaseData(Database.m_pData, m_pData);
			}

			Database._DatabaseType = _DatabaseType;

			return Database;
		}
		protected virtual object CreateEmpty()
		{
			return new ExternalDatabase();
		}
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetExternalDatabaseAsVariant((ExternalDatabaseFields*)((byte*)m_pData + 4), (CComVariantArray*)vData);
        }
    }

    public partial class ExternalDatabase : ExternalDatabaseBase, IEnableable
    {
        /// <summary>
        /// Passes ExternalDatabase through CSObjectTypes, so ObjectType reads the same value back.
        /// </summary>
        public ExternalDatabase()
            : base((OBJECT_TYPE)CSObjectTypes.ExternalDatabase)
        {
        }

		/// <summary>
		/// Stored as an int at byte 12; a stored value with no name here comes back as an unnamed
		/// enum value.
		/// </summary>
		public enum ExternalDatabaseType
		{
			Unknown = 0,
			Audit = 1,
			VAHistory = 2,
		}
		/// <summary>
		/// Written as 1 or 0, but read as true only for exactly 1: a stored 2 reads back as false.
		/// </summary>
		public virtual bool IsEnabled
        { 
            set 
            { 
                unsafe
                {
                    *(int*)((byte*)m_pData + 16) = (value ? 1 : 0);
                }
            }
            get 
            {                
                unsafe
                {
                    return (*(int*)((byte*)m_pData + 16) == 1) ? true : false;
                }
            }
        }
        public ExternalDatabaseType Type
		{
			get
			{
				unsafe
				{
					return (ExternalDatabaseType)(*(int*)((byte*)m_pData + 12));
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 12) = (int)value;
				}
			}
		}

        /// <summary>
        /// Read-only copy of the string at byte 20.
        /// </summary>
        public string Configuration
        {
            get
            {
                unsafe
                {
                    return new string(*(char**)((byte*)m_pData + 20));
                }
            }
        }
        /// <summary>
        /// Read-only copy of the string at byte 24; unlike the resource classes, this title has no
        /// setter.
        /// </summary>
        public string Title
        {
            get
            {
                unsafe
                {
                    return new string(*(char**)((byte*)m_pData + 24));
                }
            }
        } 
	} 
}
