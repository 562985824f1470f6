/*
 * Managed wrappers that expose native records (binary data, global events, software counters, VCA
 * counters, variables and event-action rules) through properties that read and write ints and char
 * pointers at fixed byte offsets from the m_pData pointer. Each family follows one pattern. An
 * ObjectBase stores the object type and database type, derives IsSystemObject and ObjectId from
 * Id, and clones by creating an empty instance of the concrete type and copying the native block
 * into it. For counters, variables and global events, a ResourceBase adds Title, FolderId and
 * ResourceVersion, an intermediate class fixes the OBJECT_TYPE, and the concrete class adds its
 * own fields. Serialization and parent lookup go through CSObjectRecord unless a concrete class
 * overrides them.
 */
using NativeLists;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Timers;
using System.Windows;
using System.Xml.Serialization;

using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Object base over a CBinaryData block allocated by BinaryDataNativeBase. Here Id lives at
    /// byte 4, while the software counter, VCA counter, variable and global event bases keep it at
    /// byte 8, so offsets cannot be copied from one family to another.
    /// </summary>
    public abstract class BinaryDataObjectBase : BinaryDataNativeBase, ICSObject
    {
        /// <summary>
        /// Serialization is not done in this class: it passes itself to the static CSObjectRecord
        /// helper, and every ObjectBase in this file does the same.
        /// </summary>
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        /// <summary>
        /// Default parent lookup, again delegated to CSObjectRecord; in the VCA counter and
        /// variable families the concrete class overrides this to return its stored ParentId
        /// instead.
        /// </summary>
        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Set once by the constructor from the value the concrete class passes; ObjectType casts
        /// it back, so BinaryData, which passes (OBJECT_TYPE)CSObjectTypes.BinaryData, reads back
        /// CSObjectTypes.BinaryData.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        /// <summary>
        /// Managed-only state that is not part of the native block, which is why CloneInstance has
        /// to copy it by hand after the native copy.
        /// </summary>
        protected DatabaseType _DatabaseType;

        protected BinaryDataObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // New objects start as Configuration until a caller assigns DatabaseType.
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            // Returns the same copy as CloneEx, only typed as object.
            return CloneInstance();
        }
        virtual public BinaryData CloneEx()
        {
            return CloneInstance();
        }
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        virtual public unsafe int Id
        {
            get
            {
                // The pointer is cast to long before adding 4 so the offset counts bytes, not
                // multiples of sizeof(CBinaryData); the int at that address is read and written in
                // place.
                return *((int*)((long)this.m_pData + 4L));
            }
            set
            {
                *(int*)((long)this.m_pData + 4L) = value;
            }
        }
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            // Gives the accessor the raw native pointer, so anything it writes changes this
            // object's block directly; the pointer stops being valid once the native base frees
            // the block on Dispose.
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }
        virtual public unsafe bool IsSystemObject
        {
            get
            {
                int num;
                int value = *((int*)((long)this.m_pData + 4L));
                // Ids 1 through 100 inclusive count as system objects: Id 1 or 100 gives true,
                // while 0, any negative id and 101 give false.
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                // num is only ever 0 or 1, so the byte cast and comparison just turn it into a
                // bool.
                return (byte)num != 0;
            }
        }
        static public int LastSystemObjectId
        {
            get
            {
                // Mirrors the literal 100 in IsSystemObject, which does not read this property;
                // changing the bound means changing both places.
                return 100;
            }
        }
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                // A new ObjectId is built on each call from the current Id and ObjectType, so a
                // value already handed out does not follow later changes to Id.
                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        virtual public DatabaseType DatabaseType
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
        virtual protected unsafe BinaryData CloneInstance()
        {
            // CreateEmpty is virtual, so an override decides the clone's type; if it returned
            // something other than a BinaryData this cast would throw InvalidCastException.
            BinaryData clonedBinaryData = (BinaryData)CreateEmpty();
            // The new instance allocated its own block in its constructor, so Module1 copies from
            // this block into that one and the two objects keep separate m_pData pointers.
            Module1.CopyBinaryData(clonedBinaryData.m_pData, m_pData);
            clonedBinaryData._DatabaseType = _DatabaseType;
            return clonedBinaryData;
        }
        virtual protected object CreateEmpty()
        {
            // A fresh BinaryData already holds an allocated native block from
            // BinaryDataNativeBase, which CloneInstance then overwrites.
            return new BinaryData();
        }
        unsafe internal CBinaryData* GetNativeData()
        {
            // Returns the same pointer as GetData in BinaryDataNativeBase, exposed only inside
            // this assembly.
            return m_pData;
        }
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            // Hands the native struct beginning 4 bytes into the block to Module1, which writes it
            // into the variant array the caller supplies through vData.
            Module1.BinaryDataToVariant((BinaryDataNativeStruct*)((long)m_pData + 4L), (NativeLists.CComVariantArray*)vData);
        }
    }
    /// <summary>
    /// Class describes the binary data  
    /// </summary>
    public partial class BinaryData : BinaryDataObjectBase
    {
        /// <summary>
        /// The CSObjectTypes value is cast to OBJECT_TYPE so the base can store it; ObjectType
        /// casts it back.
        /// </summary>
        public BinaryData()
            : base((OBJECT_TYPE)CSObjectTypes.BinaryData)
        {
        }

        private bool dataLoaded_;
        private byte[] data_;

        /// <summary>
        /// Get or set resource id
        /// </summary>
        public unsafe int ResourceId
        {
            get
            {
                // ResourceId is the int at byte 8, directly after Id at byte 4; reads and writes
                // go straight to the native block.
                return *((int*)((long)this.m_pData + 8L));
            }
            set
            {
                *(int*)((long)this.m_pData + 8L) = value;
            }
        }
        /// <summary>
        /// Get name
        /// </summary>

        public unsafe string Name
        {
            get
            {
                // Follows the char pointer stored at byte 12 and copies the null-terminated text
                // into a new managed string, so each call allocates; there is no setter.
                return new string(*(char**)((long)this.m_pData + 12L));
            }
        }
    }
    /// <summary>
    /// Global event counterpart of the object base: it derives from DisposableBase, keeps Id at
    /// byte 8, and its clone copies through Module1.CopyGlobalEventData.
    /// </summary>
    public abstract class GlobalEventObjectBase : DisposableBase, ICSObject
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

        protected GlobalEventObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            return CloneInstance();
        }
        virtual public GlobalEvent CloneEx()
        {
            // CloneInstance already returns GlobalEvent, so the as conversion cannot change a
            // non-null result.
            return CloneInstance() as GlobalEvent;
        }
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        virtual public unsafe int Id
        {
            [SecurityCritical]
            get
            {
                // Id for this family is the int at byte 8; byte 4 holds ResourceVersion, read by
                // GlobalEventResourceBase.
                return *((int*)((long)this.m_pData + 8L));
            }
            [SecurityCritical]
            set
            {
                *(int*)((long)this.m_pData + 8L) = value;
            }
        }
        [SecuritySafeCritical]
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }
        virtual public unsafe bool IsSystemObject
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                int value = *((int*)((long)this.m_pData + 8L));
                // Same 1 to 100 rule as the other bases, applied to the id at byte 8: an id of 50
                // gives true, 150 gives false.
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return (byte)num != 0;
            }
        }
        static public int LastSystemObjectId
        {
            [SecuritySafeCritical]
            get
            {
                return 100;
            }
        }
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        virtual public DatabaseType DatabaseType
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
        [SecuritySafeCritical]
        virtual protected unsafe GlobalEvent CloneInstance()
        {
            // The empty GlobalEvent from CreateEmpty is filled from this block by
            // Module1.CopyGlobalEventData, then the managed DatabaseType is carried over.
            GlobalEvent clonedEvent = (GlobalEvent)CreateEmpty();
            Module1.CopyGlobalEventData(clonedEvent.m_pData, m_pData);
            clonedEvent._DatabaseType = _DatabaseType;
            return clonedEvent;
        }
        virtual protected object CreateEmpty()
        {
            return new GlobalEvent();
        }

        [SecurityCritical]
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            Module1.ClientUnitGroupToVariant((ClientUnitGroupFields*)((long)m_pData + 4L), (NativeLists.CComVariantArray*)vData);
        }
    }
    /// <summary>
    /// Adds the resource header that the counter and variable resource bases repeat at the same
    /// offsets: ResourceVersion at byte 4, the Title pointer at 16 and FolderId at 20.
    /// </summary>
    public abstract class GlobalEventResourceBase : GlobalEventObjectBase, IResource
    {
        protected GlobalEventResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        virtual public unsafe string Title
        {
            get
            {
                // Copies the text behind the pointer at byte 16 into a new managed string; the
                // setter does not touch the pointer itself but passes the block and the new value
                // to CSObjectRecord.SetTitle.
                return new string(*(char**)((long)this.m_pData + 16L));
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        virtual public unsafe int FolderId
        {
            get
            {
                return *((int*)((long)this.m_pData + 20L));
            }
            set
            {
                *(int*)((long)this.m_pData + 20L) = value;
            }
        }
        virtual public unsafe int ResourceVersion
        {
            get
            {
                // Read-only: this class exposes the version at byte 4 but gives callers no way to
                // set it.
                return *((int*)((long)this.m_pData + 4L));
            }
        }
        /// <summary>
        /// Get-only auto-property with no assignment in any constructor, so it returns the default
        /// ResourceType unless a subclass overrides it, as GlobalEvent does.
        /// </summary>
        virtual public ResourceType Type
        {
            get;
        }

        [SecuritySafeCritical]
        virtual public unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Resource-accessor overload: it passes the same m_pData as the IObjectDataAccessor
            // overload, so both views address one native block.
            DataAccessor.SetDataPtr(m_pData);
        }
    }
   public abstract class GlobalEventResource : GlobalEventResourceBase
   {
      /// <summary>
      /// Fixes the OBJECT_TYPE to GlobalEvent for every class derived from here.
      /// </summary>
      public GlobalEventResource():
      base(OBJECT_TYPE.GlobalEvent) 
      {
      }
   }
    /// <summary>
    /// global event condition resource
    /// </summary>
    public class GlobalEvent : GlobalEventResource
    {
        public override ResourceType Type
        {
            // Replaces the auto-property default so global events report ResourceType.GlobalEvent.
            get { return ResourceType.GlobalEvent; }
        }
    }
    /// <summary>
    /// Software counter object base over a CSoftwareCounterData block owned by
    /// SoftwareCounterNativeBase; Id is at byte 8 and the struct passed to the variant converter
    /// starts at byte 24.
    /// </summary>
    public abstract class SoftwareCounterObjectBase : SoftwareCounterNativeBase, ICSObject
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

        protected SoftwareCounterObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            return CloneInstance();
        }
        virtual public SoftwareCounter CloneEx()
        {
            // No cast is needed because CloneInstance is already typed SoftwareCounter.
            return CloneInstance();
        }
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        virtual public unsafe int Id
        {
            get
            {
                return *((int*)((long)this.m_pData + 8L));
            }
            set
            {
                *(int*)((long)this.m_pData + 8L) = value;
            }
        }
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }
        virtual public unsafe bool IsSystemObject
        {
            get
            {
                int num;
                int value = *((int*)((long)this.m_pData + 8L));
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return (byte)num != 0;
            }
        }
        static public int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        virtual public DatabaseType DatabaseType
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
        virtual protected unsafe SoftwareCounter CloneInstance()
        {
            // CreateEmpty must return a SoftwareCounter or this cast throws; the native copy then
            // overwrites the fresh block.
            SoftwareCounter clonedCounter = (SoftwareCounter)CreateEmpty();
            Module1.CopySoftwareCounterData(clonedCounter.m_pData, m_pData);
            clonedCounter._DatabaseType = _DatabaseType;
            return clonedCounter;
        }
        virtual protected object CreateEmpty()
        {
            return new SoftwareCounter();
        }
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            // Unlike the binary data, event-action rule and policies bases, which pass offset 4,
            // the counter struct handed to Module1 begins 24 bytes into the block.
            Module1.SoftwareCounterToVariant((SoftwareCounterNativeStruct*)((long)m_pData + 24L), (NativeLists.CComVariantArray*)vData);
        }
    }
    public abstract class SoftwareCounterResourceBase : SoftwareCounterObjectBase, IResource
    {
        protected SoftwareCounterResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        virtual public unsafe string Title
        {
            get
            {
                return new string(*(char**)((long)this.m_pData + 16L));
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        virtual public unsafe int FolderId
        {
            get
            {
                return *((int*)((long)this.m_pData + 20L));
            }
            set
            {
                *(int*)((long)this.m_pData + 20L) = value;
            }
        }
        virtual public unsafe int ResourceVersion
        {
            get
            {
                return *((int*)((long)this.m_pData + 4L));
            }
        }
        virtual public ResourceType Type
        {
            get;
        }

        virtual public unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Reinterprets the counter block as CResourceData, which relies on the counter layout
            // starting with the same resource header read by Title, FolderId and ResourceVersion.
            DataAccessor.SetDataPtr((CResourceData*)this.m_pData);
        }
    }
   public abstract class SoftwareCounterResource : SoftwareCounterResourceBase
   {
      /// <summary>
      /// Fixes the OBJECT_TYPE to SoftwareCounter for every class derived from here.
      /// </summary>
      public SoftwareCounterResource():
      base(OBJECT_TYPE.SoftwareCounter) 
      {
      }
   }
    /// <summary>
    /// Counter fields follow the resource header in the block: ServerId at 28, ResetValue at 32,
    /// AutoResetValueLimit at 36 and the flag word at 40; none of them is range-checked here.
    /// </summary>
    public class SoftwareCounter : SoftwareCounterResource
    {
        public unsafe int ServerId
        {
            get
            {
                return *((int*)((long)this.m_pData + 28L));
            }
            set
            {
                *(int*)((long)this.m_pData + 28L) = value;
            }
        }
        public unsafe SoftwareCounter.Flags CounterFlags
        {
            get
            {
                // The int at byte 40 is cast straight to the enum, so bits with no named member
                // survive a get and set unchanged; a stored 3 reads as EnableAutoReset plus an
                // unnamed bit 2.
                return (SoftwareCounter.Flags)(*((int*)((long)this.m_pData + 40L)));
            }
            set
            {
                *(int*)((long)this.m_pData + 40L) = (int)value;
            }
        }
        public unsafe int ResetValue
        {
            get
            {
                return *((int*)((long)this.m_pData + 32L));
            }
            set
            {
                *(int*)((long)this.m_pData + 32L) = value;
            }
        }
        public unsafe int AutoResetValueLimit
        {
            get
            {
                return *((int*)((long)this.m_pData + 36L));
            }
            set
            {
                *(int*)((long)this.m_pData + 36L) = value;
            }
        }
        /// <summary>
        /// Bit flags: test with (CounterFlags &amp; Flags.EnableAutoReset) != 0, since other bits
        /// may be set as well.
        /// </summary>
        [Flags]
        public enum Flags
        {
            None = 0x00000000,
            EnableAutoReset = 0x00000001
        }
    }
    /// <summary>
    /// VCA counter object base with the same shape as the software counter base: Id at byte 8,
    /// variant struct from byte 24, cloning through Module1.CopyVcaCounterData.
    /// </summary>
    public abstract class VcaCounterObjectBase : VcaCounterNativeBase, ICSObject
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

        protected VcaCounterObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            return CloneInstance();
        }
        virtual public VcaCounter CloneEx()
        {
            return CloneInstance();
        }
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        virtual public unsafe int Id
        {
            get
            {
                return *((int*)((long)this.m_pData + 8L));
            }
            set
            {
                *(int*)((long)this.m_pData + 8L) = value;
            }
        }
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }
        virtual public unsafe bool IsSystemObject
        {
            get
            {
                int num;
                int value = *((int*)((long)this.m_pData + 8L));
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return (byte)num != 0;
            }
        }
        static public int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        virtual public DatabaseType DatabaseType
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
        virtual protected unsafe VcaCounter CloneInstance()
        {
            // The fresh VcaCounter from CreateEmpty receives a native copy of this block and then
            // the managed DatabaseType.
            VcaCounter clonedCounter = (VcaCounter)CreateEmpty();
            Module1.CopyVcaCounterData(clonedCounter.m_pData, m_pData);
            clonedCounter._DatabaseType = _DatabaseType;
            return clonedCounter;
        }
        virtual protected object CreateEmpty()
        {
            return new VcaCounter();
        }
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the struct starting at byte 24 to the converter, matching the software
            // counter and variable bases.
            Module1.VcaCounterToVariant((VcaCounterNativeStruct*)((long)m_pData + 24L), (NativeLists.CComVariantArray*)vData);
        }
    }
    public abstract class VcaCounterResourceBase : VcaCounterObjectBase, IResource
    {
        protected VcaCounterResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        virtual public unsafe string Title
        {
            get
            {
                return new string(*(char**)((long)this.m_pData + 16L));
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        virtual public unsafe int FolderId
        {
            get
            {
                return *((int*)((long)this.m_pData + 20L));
            }
            set
            {
                *(int*)((long)this.m_pData + 20L) = value;
            }
        }
        virtual public unsafe int ResourceVersion
        {
            get
            {
                return *((int*)((long)this.m_pData + 4L));
            }
        }
        virtual public ResourceType Type
        {
            get;
        }

        [SecuritySafeCritical]
        virtual public unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Same CResourceData reinterpretation as the software counter family; the header
            // offsets 4, 16 and 20 must line up in both layouts.
            DataAccessor.SetDataPtr((CResourceData*)this.m_pData);
        }
    }
   public abstract class VcaCounterResource : VcaCounterResourceBase
   {
      /// <summary>
      /// Fixes the OBJECT_TYPE to VcaCounter for every class derived from here.
      /// </summary>
      public VcaCounterResource():
      base(OBJECT_TYPE.VcaCounter) 
      {
      }
   }
    public class VcaCounter : VcaCounterResource
    {
        /// <summary>
        /// Overrides the CSObjectRecord lookup: the parent is simply the int stored at byte 28, so
        /// it reflects whatever ParentId was last written.
        /// </summary>
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        public unsafe int ParentId
        {
            get
            {
                return *((int*)((long)this.m_pData + 28L));
            }
            set
            {
                *(int*)((long)this.m_pData + 28L) = value;
            }
        }

        public unsafe string VcaCounterName
        {
            get
            {
                // Name and token are read-only copies taken from char pointers at 36 and 32
                // respectively, so the token pointer precedes the name in the block.
                return new string(*(char**)((long)this.m_pData + 36L));
            }
        }

        public unsafe string VcaCounterToken
        {
            get
            {
                return new string(*(char**)((long)this.m_pData + 32L));
            }
        }
    }
    /// <summary>
    /// Variable object base: Id at byte 8, variant struct from byte 24, and the same clone and
    /// delegate pattern as the counter bases.
    /// </summary>
    public abstract class VariableObjectBase : VariableNativeBase, ICSObject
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

        protected VariableObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            return CloneInstance();
        }
        virtual public Variable CloneEx()
        {
            return CloneInstance();
        }
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        virtual public unsafe int Id
        {
            get
            {
                return *((int*)((long)this.m_pData + 8L));
            }
            set
            {
                *(int*)((long)this.m_pData + 8L) = value;
            }
        }
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }
        virtual public unsafe bool IsSystemObject
        {
            get
            {
                int num;
                int value = *((int*)((long)this.m_pData + 8L));
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return (byte)num != 0;
            }
        }
        static public int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        virtual public DatabaseType DatabaseType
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
        virtual protected unsafe Variable CloneInstance()
        {
            Variable clonedVariable = (Variable)CreateEmpty();
            // Copies through Module1.CopyVariableData into the block the new Variable allocated in
            // VariableNativeBase.
            Module1.CopyVariableData(clonedVariable.m_pData, m_pData);
            clonedVariable._DatabaseType = _DatabaseType;
            return clonedVariable;
        }
        virtual protected object CreateEmpty()
        {
            return new Variable();
        }
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            // Converter input starts 24 bytes into the block, the same offset the counter bases
            // use.
            Module1.VariableToVariant((VariableNativeStruct*)((long)m_pData + 24L), (NativeLists.CComVariantArray*)vData);
        }
    }
    public abstract class VariableResourceBase : VariableObjectBase, IResource
    {
        protected VariableResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        virtual public unsafe string Title
        {
            get
            {
                return new string(*(char**)((long)this.m_pData + 16L));
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        virtual public unsafe int FolderId
        {
            get
            {
                return *((int*)((long)this.m_pData + 20L));
            }
            set
            {
                *(int*)((long)this.m_pData + 20L) = value;
            }
        }
        virtual public unsafe int ResourceVersion
        {
            get
            {
                return *((int*)((long)this.m_pData + 4L));
            }
        }
        virtual public ResourceType Type
        {
            get;
        }

        [SecuritySafeCritical]
        virtual public unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Reinterprets the variable block as CResourceData for resource accessors, sharing the
            // header at bytes 4, 16 and 20.
            DataAccessor.SetDataPtr((CResourceData*)this.m_pData);
        }
    }
   public abstract class VariableResource : VariableResourceBase
   {
      /// <summary>
      /// Fixes the OBJECT_TYPE to Variable for every class derived from here.
      /// </summary>
      public VariableResource():
      base(OBJECT_TYPE.Variable) 
      {
      }
   }
    public class Variable : VariableResource
    {
        /// <summary>
        /// Like VcaCounter, the parent comes from the int at byte 28 rather than from
        /// CSObjectRecord.
        /// </summary>
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        public unsafe int ParentId
        {
            get
            {
                return *((int*)((long)this.m_pData + 28L));
            }
            set
            {
                *(int*)((long)this.m_pData + 28L) = value;
            }
        }

        public unsafe string VariableName
        {
            get
            {
                // Name, token and data id are read-only text copied from char pointers at 40, 36
                // and 44; each call builds a new string.
                return new string(*(char**)((long)this.m_pData + 40L));
            }
        }

        public unsafe string VariableToken
        {
            get
            {
                return new string(*(char**)((long)this.m_pData + 36L));
            }
        }

        public unsafe string VariableDataId
        {
            get
            {
                return new string(*(char**)((long)this.m_pData + 44L));
            }
        }

        public unsafe VariableValueTypes ValueType
        {
            get
            {
                // ValueType and VariableType are stored as ints at 48 and 32 and cast without
                // checking, so an out-of-range number becomes an unnamed enum value rather than an
                // error.
                return (VariableValueTypes)(*((int*)((long)this.m_pData + 48L)));
            }
            set
            {
                *(int*)((long)this.m_pData + 48L) = (int)value;
            }
        }

        public unsafe VariableTypes VariableType
        {
            get
            {
                return (VariableTypes)(*((int*)((long)this.m_pData + 32L)));
            }
            set
            {
                *(int*)((long)this.m_pData + 32L) = (int)value;
            }
        }
    }
    /// <summary>
    /// Event-action rule object base with no resource layer: Id at byte 4 as in BinaryData, the
    /// block from EventActionRuleNativeBase, and the variant struct from byte 4.
    /// </summary>
    public abstract class EventActionRuleObjectBase : EventActionRuleNativeBase, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        virtual public unsafe int Id
        {
            [SecurityCritical]
            get
            {
                return *((int*)((long)this.m_pData + 4L));
            }
            [SecurityCritical]
            set
            {
                *(int*)((long)this.m_pData + 4L) = value;
            }
        }
        [SecuritySafeCritical]
        virtual public unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        virtual public unsafe bool IsSystemObject
        {
            [SecuritySafeCritical]
            get
            {
                int num;
                // Same 1 to 100 system range, read from byte 4.
                int value = *((int*)((long)this.m_pData + 4L));
                if (value <= 100 && value > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return (byte)num != 0;
            }
        }
        static public int LastSystemObjectId
        {
            [SecuritySafeCritical]
            get
            {
                return 100;
            }
        }
        /// <summary>
        /// Declared after the Id members but behaves as in the other bases: set by the constructor
        /// and read back through ObjectType.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected EventActionRuleObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        virtual public object Clone()
        {
            return CloneInstance();
        }
        virtual public EventActionRule CloneEx()
        {
            return CloneInstance() as EventActionRule;
        }
        virtual public CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }
        virtual public ObjectId ObjectId
        {
            get
            {
                ObjectId objectId = new ObjectId();

                int id = Id;
                CSObjectTypes objectType = ObjectType;
                objectId.Type = objectType;
                objectId.Id = id;

                return objectId;
            }
        }
        virtual public DatabaseType DatabaseType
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
        [SecuritySafeCritical]
        virtual protected unsafe EventActionRule CloneInstance()
        {
            // Requires CreateEmpty to return an EventActionRule; the native copy then goes into
            // that instance's own block.
            EventActionRule clonedEventActionRule = (EventActionRule)CreateEmpty();
            Module1.CopyEventActionRuleData(clonedEventActionRule.m_pData, m_pData);
            clonedEventActionRule._DatabaseType = _DatabaseType;
            return clonedEventActionRule;
        }
        virtual protected object CreateEmpty()
        {
            return new EventActionRule();
        }

        [SecurityCritical]
        unsafe internal void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the struct at byte 4 to Module1.EventActionRuleToVariant for the caller's
            // variant array.
            Module1.EventActionRuleToVariant((EventActionRuleNativeStruct*)((long)m_pData + 4L), (NativeLists.CComVariantArray *)vData);
        }
    }
}
