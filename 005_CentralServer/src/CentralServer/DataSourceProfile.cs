/*
 * Wraps a data source profile as managed objects over a native record. DataSourceProfilePosConfig
 * and its nested Rule copy a POS parsing configuration out of native memory into managed strings
 * and lists, or start empty for editing. DataSourceProfileNativeBase allocates the profile record
 * when constructed and frees it on Dispose. The classes above it read and write that record
 * through m_pData for id, title, folder and type. They clone by creating an empty
 * DataSourceProfile and copying the record across natively. Every accessor that touches m_pData
 * needs the object to still be undisposed.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
    public partial class DataSourceProfilePosConfig
    {
        private string lineSeparator;

        private int codePage;

        private PosConfigFlags flags;

        private List<Rule> rules;

        public string LineSeparator
        {
            get
            {
                return lineSeparator;
            }
            set
            {
                lineSeparator = value;
            }
        }

        public int CharacterSet
        {
            get
            {
                return codePage;
            }
            set
            {
                codePage = value;
            }
        }

        public PosConfigFlags Flags
        {
            get
            {
                return flags;
            }
            set
            {
                flags = value;
            }
        }

        public List<Rule> Rules
        {
            get
            {
                return rules;
            }
            set
            {
                rules = value;
            }
        }

        /// <summary>
        /// Copies every field out of the native record at construction; afterwards the object keeps
        /// no reference to Data itself.
        /// </summary>
        internal unsafe DataSourceProfilePosConfig(CDataSourceProfilePosConfigData* Data)
        {
            char* pstrLineSeparator = Data->m_pstrLineSeparator;
            // new string(char*) reads up to the first null character; a null pointer gives an
            // empty string rather than null.
            lineSeparator = new string(pstrLineSeparator);
            codePage = Data->m_nCharacterSet;
            flags = (PosConfigFlags)Data->m_nFlags;
            rules = new List<Rule>();
            // num counts the rules read so far, and num2 is the byte offset of the current 20-byte
            // rule record within the rules array.
            uint num = 0u;
            uint uNumRules = Data->m_nRulesCount;
            int num2 = 0;
            // The loop stops on equality, so a count of 0 leaves Rules empty.
            while (num != uNumRules)
            {
                // m_ptstrRules is a ushort pointer, so the byte offset is halved into a count of
                // 2-byte elements: for the third rule num2 is 40 and the pointer moves 20
                // elements, that is 40 bytes.
                ushort* ptstrText = (Data->m_ptstrRules + num2 / 2);
                List<Rule> list = rules;
                Rule item = new Rule(ptstrText);
                list.Add(item);
                num++;
                num2 += 20;
            }
        }

        /// <summary>
        /// Builds an empty configuration for editing: Rules is an empty list, LineSeparator stays
        /// null and CharacterSet is 0.
        /// </summary>
        public DataSourceProfilePosConfig()
        {
            // Non-printable removal is the one flag on by default; the native constructor instead
            // takes whatever flags the record holds.
            flags = PosConfigFlags.RemoveNonPrintable;
            rules = new List<Rule>();
        }

        public partial class Rule
        {
            private string text;

            private PosConfigRuleFlags flags;

            private string variableName;

            private TitleIdPair dbField;

            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }

            public PosConfigRuleFlags Flags
            {
                get
                {
                    return flags;
                }
                set
                {
                    flags = value;
                }
            }

            public string VariableName
            {
                get
                {
                    return variableName;
                }
                set
                {
                    variableName = value;
                }
            }

            public TitleIdPair DbField
            {
                get
                {
                    return dbField;
                }
                set
                {
                    dbField = value;
                }
            }

            /// <summary>
            /// Leaves every field at its default, so Text and VariableName are null until set.
            /// </summary>
            public Rule()
            {
            }

            /// <summary>
            /// Reads one 20-byte rule record: text at 0, flags at 4, variable name at 8 and the
            /// database field's title and id at 12 and 16.
            /// </summary>
            internal unsafe Rule(ushort* ptstrText)
            {
                byte* data = (byte*)ptstrText;
                // Each pointer field is dereferenced and its characters are read into a managed
                // string.
                text = new string(*(char**)data);
                flags = (PosConfigRuleFlags)(*(int*)(data + 4));
                variableName = new string(*(char**)(data + 8));
                dbField = new TitleIdPair(*(char**)(data + 12), *(char**)(data + 16));
            }
        }
    }
}

namespace VMS.Shared
{
    public partial class DataSourceProfileNativeBase : IDisposable
    {
        /// <summary>
        /// Points at the native profile record allocated by the constructor; it is null once
        /// FreeProfileNative has run, after which no property that dereferences it may be used.
        /// </summary>
        protected unsafe CentralServer.CDataSourceProfileData* m_pData;

        protected virtual void Dispose(bool disposing)
        {
            // Frees the native record whether disposing is true or false.
            FreeProfileNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DataSourceProfileNativeBase()
        {
            // Allocates a record the size of CDataSourceProfileData at construction, so every
            // derived object owns one record from the start.
            m_pData = (CentralServer.CDataSourceProfileData*)NativeRecord.Allocate(sizeof(CentralServer.CDataSourceProfileData), 32, 16);
        }

        private unsafe void FreeProfileNative()
        {
            CentralServer.CDataSourceProfileData* p = m_pData;
            if (p != null)
            {
                // The field is cleared before the memory is freed, so a second Dispose sees null
                // and does nothing instead of freeing the same record twice.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CDataSourceProfileData), 32, 16);
            }
        }
    }
}

namespace CentralServer
{
    /// <summary>
    /// Shared ICSObject plumbing for data source profiles: serialization and parent lookup go to
    /// CSObjectRecord, identity comes from the native record's id plus the managed object type, and
    /// DatabaseType lives only in a managed field.
    /// </summary>
    public abstract class DataSourceProfileBase : VMS.Shared.DataSourceProfileNativeBase, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Set once by the constructor from the concrete resource class; ObjectType casts it to
        /// CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;
        protected DataSourceProfileBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // New objects start as configuration-database objects; callers change this through
            // DatabaseType.
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        /// <summary>
        /// Same clone as Clone, typed as DataSourceProfile.
        /// </summary>
        public virtual DataSourceProfile CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }

        public virtual unsafe int Id
        {
            get => m_pData->m_nId;
            set => m_pData->m_nId = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            get
            {
                int Id = m_pData->m_nId;
                // Ids 1 through 100 count as system objects; 0, negatives and 101 upward do not.
                // The bound matches LastSystemObjectId but is written here as its own literal.
                return Id <= 100 && Id > 0;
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
                ObjectId Obj = new ObjectId();
                int Id = this.Id;
                CSObjectTypes ObjectType = this.ObjectType;
                Obj.Type = ObjectType;
                Obj.Id = Id;
                return Obj;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <summary>
        /// Cloning goes in three steps: CreateEmpty makes a fresh object with its own record and
        /// object type, the native record is copied into it (destination first, source second), and
        /// DatabaseType is copied by hand because it is not in the native record.
        /// </summary>
        protected virtual unsafe DataSourceProfile CloneInstance()
        {
            // The cast throws InvalidCastException if an override of CreateEmpty returns something
            // that is not a DataSourceProfile.
            DataSourceProfile profile = (DataSourceProfile)this.CreateEmpty();
            Module1.CopyDataSourceProfileData(profile.m_pData, this.m_pData);
            profile._DatabaseType = this._DatabaseType;
            return profile;
        }

        protected virtual object CreateEmpty()
        {
            return new DataSourceProfile();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Hands the native helper the part of the record starting 24 bytes in, along with the
            // caller's variant array.
            Module1.SetDataSourceProfileAsVariant((DataSourceProfileVariants*)((byte*)this.m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class ProfileResourceBase2 : DataSourceProfileBase, IResource
    {
        protected ProfileResourceBase2(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            // Reads the native title string on each get; the setter passes the record and the new
            // value to CSObjectRecord.SetTitle.
            get => new string((char*)this.m_pData->m_pstrTitle);
            set => global::CentralServer.CSObjectRecord.SetTitle(m_pData, value);
        }

        public virtual unsafe int FolderId
        {
            get => m_pData->m_nFolderId;
            set => m_pData->m_nFolderId = value;
        }

        /// <summary>
        /// Read-only here; the version id comes straight from the native record.
        /// </summary>
        public virtual unsafe int ResourceVersion => this.m_pData->m_nDbVersionId;

        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class DataSourceProfileResource : ProfileResourceBase2
    {
        public DataSourceProfileResource() :
            base(OBJECT_TYPE.OT_DATA_SOURCE_PROFILE)
        {
        }
    }

    public class DataSourceProfile : DataSourceProfileResource
    {
        /// <summary>
        /// Read-only: the profile type is taken from the record as it was filled natively, for
        /// example by CopyDataSourceProfileData during cloning.
        /// </summary>
        public unsafe DataSourceProfileTypes ProfileType => (DataSourceProfileTypes)this.m_pData->m_enType;

        public unsafe int DatabaseId
        {
            get => this.m_pData->m_nDatabaseId;
            set => this.m_pData->m_nDatabaseId = value;
        }
    }
}
