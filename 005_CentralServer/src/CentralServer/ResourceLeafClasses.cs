/*
 * Wraps fixed-layout native records for several central-server resource kinds in managed classes,
 * and adds a few plain parameter and request holders. Each resource kind derives from a disposable
 * base that holds the record pointer m_pData; the bases shown here allocate it in their
 * constructor and free it once on Dispose. An *Object layer adds identity, cloning, serialization
 * and variant assignment over that record. A *Resource layer adds title, folder and version, a
 * *Typed layer fixes the object type, and the leaf class exposes kind-specific fields.
 * Record-backed properties read and write the native record directly, so they are usable only
 * until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Windows;


namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Provides identity, cloning, serialization and variant assignment for the subject LPR record
    /// that m_pData points at; this class keeps only the object type and database kind in managed
    /// fields.
    /// </summary>
    public abstract class SubjectLprObject : SubjectLprNative, ICSObject
    {
        /// <summary>
        /// Serialization and parent lookup are both delegated to CSObjectRecord with this instance
        /// as the argument, so both see whatever the native record holds at the moment of the call.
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
        /// Set once by the constructor from the fixed type passed down by the *Typed class, and
        /// read back by ObjectType and ObjectId. It is public and writable, so changing it changes
        /// what ObjectId reports without touching the record.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        /// <summary>
        /// Kept outside the native record, so record copies do not carry it and CloneInstance has
        /// to copy it explicitly.
        /// </summary>
        protected DatabaseType _DatabaseType;
        /// <summary>
        /// Every instance starts as a Configuration object; a caller that loads one from another
        /// database must set DatabaseType afterwards.
        /// </summary>
        protected SubjectLprObject(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        /// <summary>
        /// Clone and CloneEx both go through CloneInstance and differ only in their static return
        /// type.
        /// </summary>
        public virtual object Clone()
        {
            return CloneInstance() as object;
        }
        public virtual SubjectLpr CloneEx()
        {
            return CloneInstance();
        }

        /// <summary>
        /// The cast keeps the underlying number, so each OBJECT_TYPE value maps to the
        /// CSObjectTypes member with the same numeric value.
        /// </summary>
        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        /// <summary>
        /// Reads and writes the id inside the native record itself; there is no managed copy, so a
        /// change is visible at once to anything holding the record pointer.
        /// </summary>
        public virtual unsafe int Id
        {
            get { return m_pData->objectId.id; }
            set { m_pData->objectId.id = value; }
        }

        /// <summary>
        /// Hands the accessor the raw record pointer typed as IObjectData*, so the accessor reads
        /// or writes the record in place rather than a copy.
        /// </summary>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                // System objects are ids 1 through LastSystemObjectId inclusive: id 100 gives
                // true, 101 gives false, and 0 or any negative id gives false.
                return ((m_pData->objectId.id <= LastSystemObjectId && m_pData->objectId.id > 0) ? true : false);
            }
        }

        unsafe public static int LastSystemObjectId
        {
            get { return 100; }
        }

        /// <summary>
        /// Builds a new ObjectId on each read from the current ObjectType and Id, e.g. an Id of 7
        /// yields Value.Id 7. A value already taken keeps its number if Id is later changed,
        /// because the int is copied into it.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Value = new ObjectId();
                int Id = this.Id;
                CSObjectTypes CSObjectType = this.ObjectType;
                Value.Type = CSObjectType;
                Value.Id = Id;
                return Value;
            }
        }

        /// <summary>
        /// Plain managed get and set; nothing in the native record changes when it is assigned.
        /// </summary>
        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <inheritdoc />
        protected virtual unsafe SubjectLpr CloneInstance()
        {
            // CreateEmpty returns object, so this cast throws InvalidCastException if an override
            // returns something that is not a SubjectLpr.
            SubjectLpr Clone = (SubjectLpr)CreateEmpty();
            CSubjectLprData* pData = (CSubjectLprData*)m_pData;
            CSubjectLprData* pCloneData = (CSubjectLprData*)Clone.m_pData;
            // The subject part begins sizeof(CResourceData) bytes into the record, so both
            // pointers are advanced by that amount before CopySubjectData copies. The clone is the
            // first argument and this record the second; CopyResourceData then copies the leading
            // resource header in the same order.
            Module1.CopySubjectData((CSubjectData*)((byte*)pCloneData + sizeof(CResourceData)), (CSubjectData*)((byte*)pData + sizeof(CResourceData)));
            Module1.CopyResourceData((CResourceData*)pCloneData, (CResourceData*)pData);
            // The record copies leave managed fields alone, so the database kind is copied here by
            // hand. m_ObjectType is already right, because the new instance's constructor set it.
            Clone._DatabaseType = _DatabaseType;
            return Clone;
        }

        /// <summary>
        /// Factory used by CloneInstance; it returns a plain SubjectLpr, so the clone of a derived
        /// instance is a SubjectLpr unless a subclass overrides this.
        /// </summary>
        protected virtual object CreateEmpty()
        {
            return new SubjectLpr();
        }
            
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the helper a pointer 44 bytes into the record, cast to LprVariantData*,
            // together with the variant reinterpreted as a CComVariantArray*; the field work
            // between the two is done by the helper.
            Module1.AssignLprVariant((LprVariantData*)((byte*)m_pData + 44), (NativeLists.CComVariantArray*)vData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Adds the resource header fields on top of the object layer: title, folder, version and type.
    /// All of them except Type live in the native record.
    /// </summary>
    public abstract class SubjectLprResource : SubjectLprObject, IResource
    {
        protected SubjectLprResource(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title 
        { 
            get 
            {
                // new String(char*) copies characters up to the first zero character, so every
                // read allocates a fresh string from the current buffer.
                return new String(m_pData->name.m_pData); 
            } 
            // Writing goes through CSObjectRecord.SetTitle with the record pointer rather than
            // through the name buffer directly.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe int FolderId
        {
            get { return (int)m_pData->folerId; }
            set { m_pData->folerId = value; }
        }
        /// <summary>
        /// This class offers no setter, so the version changes only when the record itself is
        /// written, for example through a pointer handed out by AccessToData or by a record copy.
        /// </summary>
        public virtual unsafe int ResourceVersion
        {
            get { return m_pData->resourceVersion; }
        }
        /// <summary>
        /// A get-only auto-property with no initializer, so it returns the default ResourceType
        /// value unless a leaf overrides it; in this file only DataChannelGroup does.
        /// </summary>
        public virtual ResourceType Type
        {
            get;
        }
        /// <summary>
        /// Overload for resource accessors: the same pointer, typed as CResourceData*, which
        /// matches the header that CloneInstance treats as the start of the record.
        /// </summary>
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class SubjectLprTyped : SubjectLprResource
    {
        /// <summary>
        /// Fixes the object type for every subject LPR instance, so the leaf class needs no
        /// constructor of its own.
        /// </summary>
        public SubjectLprTyped() : base(OBJECT_TYPE.OBJECT_TYPE_SUBJECT_LPR) { }
    }
    /// <summary>
    /// Subject LPR leaf: adds the subject fields held in the part of the record after the resource
    /// header.
    /// </summary>
    public class SubjectLpr : SubjectLprTyped
    {
        /// <summary>
        /// Guid and Pattern are read-only copies of zero-terminated buffers in the record, while
        /// ArgbColor and Flags read and write record ints directly.
        /// </summary>
        public unsafe string Guid
        {
            get { return new string(m_pData->guid); }
        }
        public unsafe int ArgbColor
        {
            get { return m_pData->argbColor; }
            set { m_pData->argbColor = value; }
        }
        public unsafe string Pattern
        {
            get { return new String(m_pData->pattern); }
        }
        /// <summary>
        /// The stored int is cast to SubjectFlags with no check, so bits with no named flag survive
        /// a read followed by a write unchanged.
        /// </summary>
        public unsafe SubjectFlags Flags
        {
            get { return (SubjectFlags)m_pData->Flags; }
            set { m_pData->Flags = (int)value; }
        }
    }
}
namespace VMS.Shared
{
    using IntPtr = System.IntPtr;
    using IDisposable = System.IDisposable;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;


    public partial class DisposableSubjectFr : IDisposable
    {
        /// <summary>
        /// Owns the native subject FR record: the constructor sets it, ReleaseData sets it to null,
        /// and every record-backed property of the derived classes reads through it.
        /// </summary>
        protected unsafe CentralServer.CSubjectFrData* m_pData;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseData();
        }
        /// <summary>
        /// Dispose releases the record, then GC.SuppressFinalize takes this object off the
        /// runtime's finalization queue.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DisposableSubjectFr()
        {
            // Allocates the record through NativeRecord with its size and two further numbers.
            // ReleaseData passes the same three values to Free, so the two calls must be kept in
            // step.
            m_pData = (CentralServer.CSubjectFrData*)NativeRecord.Allocate(sizeof(CentralServer.CSubjectFrData), 52, 16);
        }

        /// <summary>
        /// The field is cleared before Free runs, so a second Dispose finds null and returns. After
        /// Dispose, every record-backed property would dereference a null pointer, so the object
        /// must not be used again.
        /// </summary>
        private unsafe void ReleaseData()
        {
            CentralServer.CSubjectFrData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CSubjectFrData), 52, 16);
            }
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Same identity, cloning, serialization and variant layer as for LPR subjects, here over the
    /// FR record owned by DisposableSubjectFr.
    /// </summary>
    public abstract class SubjectFrObject : VMS.Shared.DisposableSubjectFr, ICSObject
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
        protected SubjectFrObject(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance() as object;
        }
        public virtual SubjectFr CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        /// <summary>
        /// Id, IsSystemObject and ObjectId behave exactly as in SubjectLprObject, reading
        /// objectId.id from the FR record.
        /// </summary>
        public virtual unsafe int Id
        {
            get { return m_pData->objectId.id; }
            set { m_pData->objectId.id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                // For example, id 1 is a system object and id 101 is not; the upper bound comes
                // from LastSystemObjectId.
                return ((m_pData->objectId.id <= LastSystemObjectId && m_pData->objectId.id > 0) ? true : false);
            }
        }

        unsafe public static int LastSystemObjectId
        {
            get { return 100; }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Value = new ObjectId();
                int Id = this.Id;
                CSObjectTypes CSObjectType = this.ObjectType;
                Value.Type = CSObjectType;
                Value.Id = Id;
                return Value;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <inheritdoc />
        protected virtual unsafe SubjectFr CloneInstance()
        {
            // The cast requires CreateEmpty to return a SubjectFr. The new instance already has
            // its own record, allocated by the DisposableSubjectFr constructor, before any copying
            // starts.
            SubjectFr Clone = (SubjectFr)CreateEmpty();
            CSubjectFrData* pData = (CSubjectFrData*)m_pData;
            CSubjectFrData* pCloneData = (CSubjectFrData*)Clone.m_pData;
            // As for LPR subjects, the subject part sits sizeof(CResourceData) bytes in. Subject
            // fields are copied first and the resource header second, with the clone first in each
            // argument list.
            Module1.CopySubjectData((CSubjectData*)((byte*)pCloneData + sizeof(CResourceData)), (CSubjectData*)((byte*)pData + sizeof(CResourceData)));
            Module1.CopyResourceData((CResourceData*)pCloneData, (CResourceData*)pData);
            Clone._DatabaseType = _DatabaseType;
            return Clone;
        }

        protected virtual object CreateEmpty()
        {
            return new SubjectFr();
        }
            
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Uses the same 44-byte offset as the LPR variant call, but the pointer is typed
            // SubjectFrVariantData* and a different helper does the work.
            Module1.AssignSubjectFrVariant((SubjectFrVariantData*)((byte*)m_pData + 44), (NativeLists.CComVariantArray*)vData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Resource header layer for FR subjects, behaving identically to SubjectLprResource.
    /// </summary>
    public abstract class SubjectFrResource : SubjectFrObject, IResource
    {
        protected SubjectFrResource(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title 
        { 
            get 
            {
                // Reads the zero-terminated name buffer; each read allocates a new string.
                return new String(m_pData->name.m_pData); 
            } 
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe int FolderId
        {
            get { return (int)m_pData->folerId; }
            set { m_pData->folerId = value; }
        }
        public virtual unsafe int ResourceVersion
        {
            get { return m_pData->resourceVersion; }
        }
        /// <summary>
        /// SubjectFr does not override this, so it reports the default ResourceType value.
        /// </summary>
        public virtual ResourceType Type
        {
            get;
        }
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class SubjectFrTyped : SubjectFrResource
    {
        /// <summary>
        /// Fixes the object type for every FR subject instance.
        /// </summary>
        public SubjectFrTyped() : base(OBJECT_TYPE.OBJECT_TYPE_SUBJECT_FR) { }
    }
    /// <summary>
    /// FR subject leaf with the same four fields as SubjectLpr, declared in a different order.
    /// Property order has no effect on the record layout, which comes from CSubjectFrData.
    /// </summary>
    public class SubjectFr : SubjectFrTyped
    {
        public unsafe string Guid
        {
            get { return new string(m_pData->guid); }
        }
        public unsafe SubjectFlags Flags
        {
            get { return (SubjectFlags)m_pData->Flags; }
            set { m_pData->Flags = (int)value; }
        }
        public unsafe int ArgbColor
        {
            get { return m_pData->argbColor; }
            set { m_pData->argbColor = value; }
        }
        public unsafe string Pattern
        {
            get { return new String(m_pData->pattern); }
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Managed tag-matching parameters: a match mode, tag flags and a list of title/id pairs. The
    /// internal constructor fills them from a native parameter block, and the public one starts
    /// them empty.
    /// </summary>
    public class TagsMatched
    {
        private TagsMatchModes m_Mode;
        private List<TitleIdPair> m_Tags;
        private TagFlags m_Flags;
        unsafe internal TagsMatched(CTagsMatchedParameters* Datum)
        {
            // Mode and Flags are cast without range checks, so numbers with no named member pass
            // through unchanged.
            m_Mode = (TagsMatchModes)Datum->Mode;
            m_Flags = (TagFlags)Datum->Flags;
            m_Tags = new List<TitleIdPair>();
            // The count is unsigned and compared with !=, so a size of 0 gives an empty list; for
            // a size of 3 the loop visits elements 0, 1 and 2.
            for (uint i = 0; i != Datum->TagArray.size; ++i)
            {
                // The cast applies before the addition, so adding i steps by whole
                // CNameIdentifierPairData elements rather than by bytes.
                CNameIdentifierPairData* Name = (CNameIdentifierPairData*)Datum->TagArray.pData + i;
                m_Tags.Add(new TitleIdPair(Name->title, Name->id));
            }
        }
        /// <summary>
        /// Leaves Mode and Flags at their defaults but always creates the list, so Tags is non-null
        /// until a caller assigns null.
        /// </summary>
        public TagsMatched()
        {
            m_Tags = new List<TitleIdPair>();
        }
        public TagsMatchModes Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        /// <summary>
        /// The setter replaces the list reference and the getter returns it; no copy is made in
        /// either direction.
        /// </summary>
        public List<TitleIdPair> Tags
        {
            get { return m_Tags; }
            set { m_Tags = value; }
        }
        public TagFlags Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; }
        }
    }

    /// <summary>
    /// Plain holder of the input for a tagging test: data text, channel id and tag flags, all
    /// starting at their defaults.
    /// </summary>
    public class TaggingTestRequest
    {
        string m_Data;
        int m_ChannelId;
        TagFlags m_Flags;
        public string Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
        public int ChannelId
        {
            get { return m_ChannelId; }
            set { m_ChannelId = value; }
        }
        public TagFlags Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; }
        }
    }
    /// <summary>
    /// Holds the subject and event resources of a tagging test. Both lists start empty and
    /// non-null, though their setters accept any reference, including null.
    /// </summary>
    public class TaggingTestResult
    {
        List<Resource> m_Subjects;
        List<Resource> m_Events;
        public List<Resource> Subjects
        {
            get { return m_Subjects; }
            set { m_Subjects = value; }
        }
        public List<Resource> Events
        {
            get { return m_Events; }
            set { m_Events = value; }
        }
        public TaggingTestResult()
        {
            m_Subjects = new List<Resource>();
            m_Events = new List<Resource>();
        }
    }
}
namespace VMS.Shared
{
    using IntPtr = System.IntPtr;
    using IDisposable = System.IDisposable;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;


    public partial class DisposableAuthNotification : IDisposable
    {
        /// <summary>
        /// Owns the native auth notification record, with the same allocate-once, free-once
        /// lifecycle as DisposableSubjectFr but different allocation numbers.
        /// </summary>
        protected unsafe CentralServer.CAuthNotificationData* m_pData;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseData();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DisposableAuthNotification()
        {
            // The numbers passed here must match the ones ReleaseData gives to Free.
            m_pData = (CentralServer.CAuthNotificationData*)NativeRecord.Allocate(sizeof(CentralServer.CAuthNotificationData), 32, 16);
        }

        private unsafe void ReleaseData()
        {
            // Clearing the field before Free means a repeated Dispose returns without freeing
            // again.
            CentralServer.CAuthNotificationData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CAuthNotificationData), 32, 16);
            }
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Object layer for auth notifications over the record owned by DisposableAuthNotification. Its
    /// clone copies individual fields after the header instead of a whole subject block.
    /// </summary>
    public abstract class AuthNotificationObject : VMS.Shared.DisposableAuthNotification, ICSObject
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
        protected AuthNotificationObject(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance() as object;
        }
        public virtual AuthNotification CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        public virtual unsafe int Id
        {
            get { return m_pData->objectId.id; }
            set { m_pData->objectId.id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                return ((m_pData->objectId.id <= LastSystemObjectId && m_pData->objectId.id > 0) ? true : false);
            }
        }

        unsafe public static int LastSystemObjectId
        {
            get { return 100; }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Value = new ObjectId();
                int Id = this.Id;
                CSObjectTypes CSObjectType = this.ObjectType;
                Value.Type = CSObjectType;
                Value.Id = Id;
                return Value;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <inheritdoc />
        protected virtual unsafe AuthNotification CloneInstance()
        {
            // The clone gets its own record from the DisposableAuthNotification constructor before
            // anything is copied.
            AuthNotification Clone = (AuthNotification)CreateEmpty();
            CAuthNotificationData* pData = (CAuthNotificationData*)m_pData;
            CAuthNotificationData* pCloneData = (CAuthNotificationData*)Clone.m_pData;
            // The header is copied first, then the single int at byte offset 24, then the two
            // provider fields one by one; nothing else in the record is copied here.
            Module1.CopyResourceData((CResourceData*)pCloneData, (CResourceData*)pData);
            *(int*)((byte*)pCloneData + 24) = *(int*)((byte*)pData + 24);
            pCloneData->dwProviderType = pData->dwProviderType;
            pCloneData->dwProviderObjectId = pData->dwProviderObjectId;
            Clone._DatabaseType = _DatabaseType;
            return Clone;
        }

        protected virtual object CreateEmpty()
        {
            return new AuthNotification();
        }
            
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The variant helper works on the record from byte 24 onward, the same offset whose
            // int CloneInstance copies by hand.
            Module1.AssignAuthNotificationVariant((AuthNotificationVariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Resource header layer for auth notifications, matching the other *Resource classes member
    /// for member.
    /// </summary>
    public abstract class AuthNotificationResource : AuthNotificationObject, IResource
    {
        protected AuthNotificationResource(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title 
        { 
            get 
            {
                return new String(m_pData->name.m_pData); 
            } 
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe int FolderId
        {
            get { return (int)m_pData->folerId; }
            set { m_pData->folerId = value; }
        }
        public virtual unsafe int ResourceVersion
        {
            get { return m_pData->resourceVersion; }
        }
        /// <summary>
        /// AuthNotification does not override this, so it reports the default ResourceType value.
        /// </summary>
        public virtual ResourceType Type
        {
            get;
        }
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class AuthNotificationTyped : AuthNotificationResource
    {
        /// <summary>
        /// Every AuthNotification carries OBJECT_TYPE_EMAIL_NOTIFICATIONS_LINK whatever its
        /// ProviderType, so an Sms provider has that object type too.
        /// </summary>
        public AuthNotificationTyped() : base(OBJECT_TYPE.OBJECT_TYPE_EMAIL_NOTIFICATIONS_LINK) { }
    }
    public class AuthNotification : AuthNotificationTyped
    {
        /// <summary>
        /// Stored in the record as an int: Invalid is 0, EMail 1 and Sms 2 by declaration order, so
        /// reordering the members would change how stored values read back.
        /// </summary>
        public enum ProviderTypes
        {
            Invalid = 0,
            EMail,
            Sms,
        }

       

        /// <summary>
        /// The stored int is cast without validation, so a stored 3 reads back as an unnamed
        /// ProviderTypes value rather than failing.
        /// </summary>
        public unsafe ProviderTypes ProviderType
        {
            get { return (ProviderTypes)m_pData->dwProviderType; }
            set { m_pData->dwProviderType = (int)value; }
        }

        /// <summary>
        /// The getter casts the stored dwProviderObjectId to int, and the setter writes the int
        /// straight back.
        /// </summary>
        public unsafe int ProviderResourceId
        {
            get { return (int)m_pData->dwProviderObjectId; }
            set { m_pData->dwProviderObjectId = value; }
        }

    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Object layer for data channel groups. The record pointer comes from DisposableBase, and
    /// cloning copies only the resource header.
    /// </summary>
    public abstract class DataChannelGroupObject : VMS.Shared.DisposableBase, ICSObject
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
        protected DataChannelGroupObject(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance() as object;
        }
        public virtual DataChannelGroup CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        public virtual unsafe int Id
        {
            get { return m_pData->objectId.id; }
            set { m_pData->objectId.id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                return ((m_pData->objectId.id <= LastSystemObjectId && m_pData->objectId.id > 0) ? true : false);
            }
        }

        unsafe public static int LastSystemObjectId
        {
            get { return 100; }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Value = new ObjectId();
                int Id = this.Id;
                CSObjectTypes CSObjectType = this.ObjectType;
                Value.Type = CSObjectType;
                Value.Id = Id;
                return Value;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <inheritdoc />
        protected virtual unsafe DataChannelGroup CloneInstance()
        {
            DataChannelGroup Clone = (DataChannelGroup)CreateEmpty();
            // Only the resource header is copied, clone first and source second; no other part of
            // the record is copied here.
            Module1.CopyResourceData((CResourceData*)Clone.m_pData, (CResourceData*)m_pData);
            Clone._DatabaseType = _DatabaseType;
            return Clone;
        }

        protected virtual object CreateEmpty()
        {
            return new DataChannelGroup();
        }
            
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Here the helper receives the record 4 bytes in, typed ClientUnitGroupFields*,
            // instead of the 44 or 24 used by the other kinds.
            Module1.AssignClientUnitGroupFields((ClientUnitGroupFields*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class DataChannelGroupResource : DataChannelGroupObject, IResource
    {
        protected DataChannelGroupResource(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title 
        { 
            get 
            {
                return new String(m_pData->name.m_pData); 
            } 
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe int FolderId
        {
            get { return (int)m_pData->folerId; }
            set { m_pData->folerId = value; }
        }
        public virtual unsafe int ResourceVersion
        {
            get { return m_pData->resourceVersion; }
        }
        public virtual ResourceType Type
        {
            get;
        }
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class DataChannelGroupTyped : DataChannelGroupResource
    {
        public DataChannelGroupTyped() : base(OBJECT_TYPE.OBJECT_TYPE_DATA_CHANNEL_GROUP) { }
    }
    /// <summary>
    /// data channel group resource
    /// </summary>
    public class DataChannelGroup : DataChannelGroupTyped
    {
        /// <summary>
        /// The only Type override in this file, so DataChannelGroup is the only leaf here that
        /// returns a specific ResourceType instead of the default.
        /// </summary>
        public override ResourceType Type
        {
            get { return ResourceType.DataChannelGroup; }
        }
    }
}
namespace VMS.Shared
{
    using IntPtr = System.IntPtr;
    using IDisposable = System.IDisposable;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;


    public partial class DisposableTimeSeriesDatabase : IDisposable
    {
        /// <summary>
        /// Owns the native time-series database record, following the same allocate and release
        /// pattern as the other disposable classes in this file.
        /// </summary>
        protected unsafe CentralServer.CTimeSeriesDatabaseData* m_pData;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseData();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DisposableTimeSeriesDatabase()
        {
            // Uses the same number pair as the auth notification record; Free in ReleaseData
            // repeats them.
            m_pData = (CentralServer.CTimeSeriesDatabaseData*)NativeRecord.Allocate(sizeof(CentralServer.CTimeSeriesDatabaseData), 32, 16);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CTimeSeriesDatabaseData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CTimeSeriesDatabaseData), 32, 16);
            }
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Object layer for time-series databases. Unlike the subject and notification kinds, cloning
    /// uses one helper that copies the whole record.
    /// </summary>
    public abstract class TimeSeriesDatabaseObject : VMS.Shared.DisposableTimeSeriesDatabase, ICSObject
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
        protected TimeSeriesDatabaseObject(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance() as object;
        }
        public virtual TimeSeriesDatabase CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        public virtual unsafe int Id
        {
            get { return m_pData->objectId.id; }
            set { m_pData->objectId.id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                return ((m_pData->objectId.id <= LastSystemObjectId && m_pData->objectId.id > 0) ? true : false);
            }
        }

        unsafe public static int LastSystemObjectId
        {
            get { return 100; }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Value = new ObjectId();
                int Id = this.Id;
                CSObjectTypes CSObjectType = this.ObjectType;
                Value.Type = CSObjectType;
                Value.Id = Id;
                return Value;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <inheritdoc />
        protected virtual unsafe TimeSeriesDatabase CloneInstance()
        {
            TimeSeriesDatabase Clone = (TimeSeriesDatabase)CreateEmpty();
            // CopyTimeSeriesDatabaseData takes the typed record pointers, clone first, so no
            // header offsets are computed here.
            Module1.CopyTimeSeriesDatabaseData(Clone.m_pData, m_pData);
            Clone._DatabaseType = _DatabaseType;
            return Clone;
        }

        protected virtual object CreateEmpty()
        {
            return new TimeSeriesDatabase();
        }
            
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The variant helper gets the record from byte 24 onward, typed
            // TimeSeriesVariantData*.
            Module1.AssignTimeSeriesVariant((TimeSeriesVariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class TimeSeriesDatabaseResource : TimeSeriesDatabaseObject, IResource
    {
        protected TimeSeriesDatabaseResource(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title 
        { 
            get 
            {
                return new String(m_pData->name.m_pData); 
            } 
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe int FolderId
        {
            get { return (int)m_pData->folerId; }
            set { m_pData->folerId = value; }
        }
        public virtual unsafe int ResourceVersion
        {
            get { return m_pData->resourceVersion; }
        }
        public virtual ResourceType Type
        {
            get;
        }
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class TimeSeriesDatabaseTyped : TimeSeriesDatabaseResource
    {
        public TimeSeriesDatabaseTyped() : base(OBJECT_TYPE.OBJECT_TYPE_TIME_SERIES_DB) { }
    }
    /// <summary>
    /// Time-series database leaf: three read-only text fields and an enable switch that satisfies
    /// IEnableable.
    /// </summary>
    public class TimeSeriesDatabase : TimeSeriesDatabaseTyped, IEnableable
    {
        public virtual unsafe string SystemId
        {
            // SystemId, ClientConfig and Config each copy a zero-terminated buffer from the record
            // into a new string on every read; none of them has a setter.
            get { return new string(m_pData->systemId); }
        }
        public virtual unsafe string ClientConfig
        {
            get { return new string(m_pData->clientConfig); }
        }
        public virtual unsafe string Config
        {
            get { return new string(m_pData->config); }
        }
        public virtual unsafe bool IsEnabled
        {
            // Only a stored Status of exactly 1 counts as enabled, so 0, 2 and -1 all read as
            // false. The setter writes only 1 or 0, so reading a stored 2 and writing it back
            // stores 0.
            get { return m_pData->Status == 1 ? true : false; }
            set { int Value = value ? 1 : 0; m_pData->Status = Value; }
        }
    }
}
namespace VMS.Shared
{
    using IntPtr = System.IntPtr;
    using IDisposable = System.IDisposable;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;


    public partial class DisposableOAuth2Provider : IDisposable
    {
        /// <summary>
        /// Owns the native OAuth2 provider record, with the same allocate-once, free-once
        /// lifecycle.
        /// </summary>
        protected unsafe CentralServer.COAuth2AuthProviderData* m_pData;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseData();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DisposableOAuth2Provider()
        {
            // Free in ReleaseData must be given the same size and numbers as this call.
            m_pData = (CentralServer.COAuth2AuthProviderData*)NativeRecord.Allocate(sizeof(CentralServer.COAuth2AuthProviderData), 32, 16);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.COAuth2AuthProviderData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.COAuth2AuthProviderData), 32, 16);
            }
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Object layer for OAuth2 providers; cloning copies the whole record through one helper.
    /// </summary>
    public abstract class OAuth2ProviderObject : VMS.Shared.DisposableOAuth2Provider, ICSObject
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
        protected OAuth2ProviderObject(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance() as object;
        }
        public virtual OAuth2AuthProvider CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        public virtual unsafe int Id
        {
            get { return m_pData->objectId.id; }
            set { m_pData->objectId.id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                return ((m_pData->objectId.id <= LastSystemObjectId && m_pData->objectId.id > 0) ? true : false);
            }
        }

        unsafe public static int LastSystemObjectId
        {
            get { return 100; }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Value = new ObjectId();
                int Id = this.Id;
                CSObjectTypes CSObjectType = this.ObjectType;
                Value.Type = CSObjectType;
                Value.Id = Id;
                return Value;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <inheritdoc />
        protected virtual unsafe OAuth2AuthProvider CloneInstance()
        {
            OAuth2AuthProvider Clone = (OAuth2AuthProvider)CreateEmpty();
            // Clone first and source second, as in the other copy helpers in this file.
            Module1.CopyOAuth2AuthProviderData(Clone.m_pData, m_pData);
            Clone._DatabaseType = _DatabaseType;
            return Clone;
        }

        protected virtual object CreateEmpty()
        {
            return new OAuth2AuthProvider();
        }
            
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The variant helper covers the record from byte 24 onward, typed OAuth2VariantData*.
            Module1.AssignOAuth2Variant((OAuth2VariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class OAuth2ProviderResource : OAuth2ProviderObject, IResource
    {
        protected OAuth2ProviderResource(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title 
        { 
            get 
            {
                return new String(m_pData->name.m_pData); 
            } 
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe int FolderId
        {
            get { return (int)m_pData->folerId; }
            set { m_pData->folerId = value; }
        }
        public virtual unsafe int ResourceVersion
        {
            get { return m_pData->resourceVersion; }
        }
        public virtual ResourceType Type
        {
            get;
        }
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    public abstract class OAuth2ProviderTyped : OAuth2ProviderResource
    {
        public OAuth2ProviderTyped() : base(OBJECT_TYPE.OBJECT_TYPE_OAUTH2_AUTH_PROVIDER) { }
    }
    /// <summary>
    /// OAuth2 provider leaf: an enable switch, flags, token lifetime, provider and grant type, plus
    /// read-only text fields taken from the record.
    /// </summary>
    public class OAuth2AuthProvider : OAuth2ProviderTyped, IEnableable
    {
        public virtual unsafe bool IsEnabled
        {
            // Status is tested for exactly 1, as in TimeSeriesDatabase, and the setter writes 1 or
            // 0.
            get { return m_pData->Status == 1 ? true : false; }
            set { int Value = value ? 1 : 0; m_pData->Status = Value; }
        }
        /// <summary>
        /// Bit flags stored as one int; the two defined bits are 1 and 2, so setting both gives 3.
        /// </summary>
        [FlagsAttribute]
        public enum Flags
        {
            None = 0,
            LocalCallbackWithDynamicPort = 1 << 0,
            UseMsClientAssertion = 1 << 1,
        }

        
        

        /// <summary>
        /// Cast both ways without masking, so bits outside the two named flags are kept.
        /// </summary>
        public unsafe OAuth2AuthProvider.Flags ProviderFlags
        {
            get { return (OAuth2AuthProvider.Flags)m_pData->ProviderFlags; }
            set { m_pData->ProviderFlags = (int)value; }
        }

        

        /// <summary>
        /// Lifetime in seconds, as stored; no range is enforced here, so zero or negative values
        /// pass through.
        /// </summary>
        public unsafe int TokenExpirationTimeSeconds
        {
            get { return m_pData->TokenExpirationTimeSeconds; }
            set { m_pData->TokenExpirationTimeSeconds = value; }
        }

       

        /// <summary>
        /// Implicit values 0 to 5 follow declaration order, so inserting a member before the end
        /// would change how stored ints read back.
        /// </summary>
        public enum ProviderTypes
        {
            Unknown = 0,
            Google,
            Apple,
            Okta,
            Generic,
            Microsoft
        }

        /// <summary>
        /// The stored int is cast without a check, so a value of 6 or more gives an unnamed
        /// ProviderTypes value.
        /// </summary>
        public unsafe OAuth2AuthProvider.ProviderTypes ProviderType
        {
            get { return (OAuth2AuthProvider.ProviderTypes)m_pData->ProviderType; }
            set { m_pData->ProviderType = (int)value; }
        }

        /// <summary>
        /// Explicit numbers 0, 1 and 2 tie each member to its stored value, and each member carries
        /// a localization display attribute with a numeric id.
        /// </summary>
        public enum GrantTypes
        {
            [Quanelin.Localization.Display(415)]
            Unknown = 0,

            [Quanelin.Localization.Display(851/*AuthorizationCode*/)]
            AuthorizationCode = 1,

            
            [Quanelin.Localization.Display(852/*AuthorizationCodeWithPkce*/)]
            AuthorizationCodeWithPkce = 2,
        }

        public unsafe OAuth2AuthProvider.GrantTypes GrantType
        {
            get { return (OAuth2AuthProvider.GrantTypes)m_pData->GrantType; }
            set { m_pData->GrantType = (int)value; }
        }

        /// <summary>
        /// The URL, client and scope fields are read-only here: each getter copies a
        /// zero-terminated buffer into a new string, and this class offers no setter for them.
        /// </summary>
        public virtual unsafe string CallbackUrl
        {
            get { return new string(m_pData->CallbackUrl); }
            
        }
        public virtual unsafe string AuthUrl
        {
            get { return new string(m_pData->AuthUrl); }
        
        }
        public virtual unsafe string AccessTokenUrl
        {
            get { return new string(m_pData->AccessTokenUrl); }
            
        }
        public virtual unsafe string ClientId
        {
            get { return new string(m_pData->ClientId); }
            
        }
        public virtual unsafe string ClientSecret
        {
            get { return new string(m_pData->ClientSecret); }
            
        }
        public virtual unsafe string Scope
        {
            get { return new string(m_pData->Scope); }
            
        }
    }
}
namespace CentralServer
{
    using CentralServer;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VMS.Shared;


    /// <summary>
    /// Managed MQTT client event parameters: topic, message text, QoS and a regular-expression
    /// switch, filled either from a native block or through the setters.
    /// </summary>
    public class MqttClientEvent
    {
        private string m_Topic;
        private string m_Text;
        private MqttClientWillQoS m_QoS;
        private bool m_IsRegularExpression;
        /// <summary>
        /// Builds the object from a native parameter block; both strings are copied out, so they
        /// stay valid after the block is gone.
        /// </summary>
        unsafe internal MqttClientEvent(EventActionParameters.CMqttClientEventParameters* Datum)
        {
            // topic and msg are cast to char* and read up to the first zero character.
            var TopicText = (char*)Datum->topic;
            m_Topic = new string(TopicText);
            var MessageText = (char*)Datum->msg;
            m_Text = new string(MessageText);
            // QoS is cast straight from the stored number with no check.
            m_QoS = (MqttClientWillQoS)Datum->QoS;
            // Any nonzero stored value counts as true, e.g. 1 or 255; only 0 gives false.
            m_IsRegularExpression = Datum->IsRegularExpression != 0 ? true : false;
        }
        /// <summary>
        /// Leaves Topic and Text null, QoS at its default and IsRegularExpression false until the
        /// setters run.
        /// </summary>
        public MqttClientEvent()
        {
        }
        public string Topic
        {
            get { return m_Topic; }
            set { m_Topic = value; }
        }
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        public MqttClientWillQoS QoS
        {
            get { return m_QoS; }
            set { m_QoS = value; }
        }
        public bool IsRegularExpression
        {
            get { return m_IsRegularExpression; }
            set { m_IsRegularExpression = value; }
        }
    }
}
