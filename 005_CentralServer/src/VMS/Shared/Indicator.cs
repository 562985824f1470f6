/*
 * Wraps native configuration records in managed classes whose properties read and write fields at
 * fixed byte offsets inside a native block. NativeDataWrapper owns one CSourceItemData allocation
 * and releases it on Dispose or finalization; ChannelItemBase and ChannelItem build on it.
 * CentralObjectBase2, ResourceBase2 and Indicator instead use the m_pData they inherit from
 * IndicatorConfigDataHandle. Both object bases follow one pattern: an id-based ObjectId, a
 * system-object id range, cloning by creating an empty instance and copying the native block, and
 * handing the block to accessors or variant arrays. Overlay and Indicator.States copy nested
 * native data into managed objects once and cache them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NativeDataWrapper : IDisposable
    {
        protected unsafe CentralServer.CSourceItemData* m_pData;

        ~NativeDataWrapper() => Dispose(false);

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Frees the block whether it is called from Dispose or from the finalizer; FreeData
            // makes repeated calls harmless.
            FreeData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeDataWrapper()
        {
            // The block exists from construction on, so subclass accessors dereference m_pData
            // without a null check until disposal.
            m_pData = (CentralServer.CSourceItemData*)NativeRecord.Allocate(sizeof(CentralServer.CSourceItemData), 88);
        }

        private unsafe void FreeData()
        {
            CentralServer.CSourceItemData* p = m_pData;
            if (p != null)
            {
                // Clearing the pointer before freeing means a second Dispose, or the finalizer
                // running after Dispose, finds null and frees nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CSourceItemData), 88);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class CentralObjectBase2 : IndicatorConfigDataHandle, ICSObject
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

        protected CentralObjectBase2(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual Indicator CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes)m_ObjectType;

        public virtual unsafe int Id
        {
            // The id is the int at byte offset 8 of the native block.
            get => *(int*)((byte*)m_pData + 8);
            set => *(int*)((byte*)m_pData + 8) = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);

        public virtual unsafe bool IsSystemObject
        {
            get
            {
                int id = *(int*)((byte*)m_pData + 8);
                // System objects are ids 1 through LastSystemObjectId: 100 gives true, while 0,
                // negative ids and 101 give false.
                return id <= LastSystemObjectId && id > 0;
            }
        }

        public static int LastSystemObjectId => 100;

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId result = default;
                int id = Id;
                CSObjectTypes objectType = ObjectType;
                result.Type = objectType;
                result.Id = id;
                return result;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get => _DatabaseType;
            set => _DatabaseType = value;
        }

        protected virtual unsafe Indicator CloneInstance()
        {
            // CreateEmpty supplies the new instance, so derived types override it to clone as
            // their own type; the result must still be an Indicator, or the cast throws
            // InvalidCastException. The native copy then overwrites the empty block. DatabaseType
            // is carried over by hand because it lives outside the block.
            var indicator = (Indicator)CreateEmpty();
            Module1.CopyIndicatorConfigData(indicator.m_pData, m_pData);
            indicator._DatabaseType = _DatabaseType;
            return indicator;
        }

        protected virtual object CreateEmpty() => new Indicator();

        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.PutSCIndicatorObjectToArray((NativeVariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
    }

    public abstract class ResourceBase2 : CentralObjectBase2, IResource
    {
        protected ResourceBase2(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            // The title is a char pointer at offset 16 and is copied into a new managed string on
            // each read. Writes go through SetTitle rather than storing a pointer directly.
            get => new string(*(char**)((byte*)m_pData + 16));
            set => global::CentralServer.CSObjectRecord.SetTitle(m_pData, value);
        }

        public virtual unsafe int FolderId
        {
            get => *(int*)((byte*)m_pData + 20);
            set => *(int*)((byte*)m_pData + 20) = value;
        }

        /// <summary>
        /// Read-only view of the int at offset 4; nothing here changes it.
        /// </summary>
        public virtual unsafe int ResourceVersion => *(int*)((byte*)m_pData + 4);

        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor) => DataAccessor.SetDataPtr((CResourceData*)m_pData);
    }

    public abstract class IndicatorBase : ResourceBase2
    {
        public IndicatorBase() : base(OBJECT_TYPE.Indicator)
        {
        }
    }

    public class Indicator : IndicatorBase
    {
        private List<State> _states;

        public unsafe int ServerId
        {
            get => *(int*)((byte*)m_pData + 28);
            set => *(int*)((byte*)m_pData + 28) = value;
        }

        public unsafe bool SaveState
        {
            get => *((byte*)m_pData + 48) != 0;
            // The getter treats any nonzero byte as true, and the setter writes a single bool byte
            // at the same offset.
            set => *(bool*)((byte*)m_pData + 48) = value;
        }

        public unsafe List<State> States
        {
            get
            {
                // Built on first access and then cached, so later changes to the native states are
                // not seen. Edits to the returned list or its State objects are not written back
                // to the block.
                if (_states == null)
                {
                    _states = new List<State>();
                    // The header at offset 32 holds a pointer to the entry array, followed by a
                    // count at +4. Each entry is 8 bytes, with a title pointer at +0 and an ARGB
                    // color at +4, so with a count of 3 the entries are read at items+0, +8 and
                    // +16.
                    var statesData = (CIndicatorStatesData*)((byte*)m_pData + 32);
                    byte* items = *(byte**)statesData;
                    uint count = *(uint*)((byte*)statesData + 4);
                    for (uint i = 0; i < count; i++)
                    {
                        var item = (CIndicatorStateData*)(items + i * 8);
                        var state = new State();
                        state.ArgbColor = *(int*)((byte*)item + 4);
                        state.Title = new string(*(char**)item);
                        _states.Add(state);
                    }
                }
                return _states;
            }
        }

        public class State
        {
            public string Title { get; set; }

            public int ArgbColor { get; set; }

            public State()
            {
            }
        }
    }

    public class Overlay
    {
        public Rect Position { get; set; }

        public int ArgbColorBackground { get; set; }

        public int ArgbColorForeground { get; set; }

        public string Label { get; set; }

        public string FontName { get; set; }

        public double FontSize { get; set; }

        public bool IsLabelSet { get; set; }

        public List<Point> ShapePoints { get; set; }

        /// <summary>
        /// Copies overlay geometry, colors, label and font out of the item block. Coordinates are
        /// doubles: the rectangle spans the top-left point at 32/40 and the bottom-right point at
        /// 48/56. The label and font name are char pointers at 84 and 88.
        /// </summary>
        internal unsafe void FillFrom(CSourceItemData* Data)
        {
            byte* data = (byte*)Data;
            var bottomRight = new Point(*(double*)(data + 48), *(double*)(data + 56));
            var topLeft = new Point(*(double*)(data + 32), *(double*)(data + 40));
            Position = new Rect(topLeft, bottomRight);
            ArgbColorBackground = *(int*)(data + 20);
            ArgbColorForeground = *(int*)(data + 24);
            Label = new string(*(char**)(data + 84));
            FontName = new string(*(char**)(data + 88));
            FontSize = *(double*)(data + 96);
            IsLabelSet = *(int*)(data + 104) != 0;
            // A stored size of zero or below falls back to 16, so 0 or -3 become 16 while 12.5 is
            // kept.
            if (0d >= FontSize)
            {
                FontSize = 16d;
            }
            // ShapePoints stays null when the point count at offset 68 is zero. Otherwise each
            // 16-byte entry of the array at offset 64 holds an X and a Y double, so with a count
            // of 2 the points are read at +0 and +16.
            if (*(int*)(data + 68) != 0)
            {
                ShapePoints = new List<Point>();
                byte* points = *(byte**)(data + 64);
                uint count = *(uint*)(data + 68);
                for (uint i = 0; i < count; i++)
                {
                    double* point = (double*)(points + i * 16);
                    ShapePoints.Add(new Point(point[0], point[1]));
                }
            }
        }
    }

    /// <summary>
    /// Same identity, cloning and accessor pattern as CentralObjectBase2, but over the
    /// CSourceItemData block owned by NativeDataWrapper, with the id read through the typed m_Base
    /// field.
    /// </summary>
    public abstract class ChannelItemBase : NativeDataWrapper, ICSObject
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

        protected ChannelItemBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual ChannelItem CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes)m_ObjectType;

        public virtual unsafe int Id
        {
            get => m_pData->m_Base.id;
            set => m_pData->m_Base.id = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);

        public virtual unsafe bool IsSystemObject => m_pData->m_Base.id <= LastSystemObjectId && m_pData->m_Base.id > 0;

        public static int LastSystemObjectId => 100;

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId result = default;
                int id = Id;
                CSObjectTypes objectType = ObjectType;
                result.Type = objectType;
                result.Id = id;
                return result;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get => _DatabaseType;
            set => _DatabaseType = value;
        }

        protected virtual unsafe ChannelItem CloneInstance()
        {
            var channelItem = (ChannelItem)CreateEmpty();
            // SCStructCopy fills the new instance's already allocated block from this one; an
            // override of CreateEmpty that returns something other than a ChannelItem makes the
            // cast above throw.
            Module1.SCStructCopy(channelItem.m_pData, m_pData);
            channelItem._DatabaseType = _DatabaseType;
            return channelItem;
        }

        protected virtual object CreateEmpty() => new ChannelItem();

        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.PutSCObjectToArray((NativeChannelData*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
    }

    public partial class ChannelItem : ChannelItemBase
    {
        public ChannelItem()
            : base((OBJECT_TYPE)CSObjectTypes.ChannelItem)
        {
        }

        private Overlay _overlay;

        /// <summary>
        /// Item kind is stored as an int at offset 80; values outside ItemTypes are cast through
        /// unchanged.
        /// </summary>
        public unsafe ItemTypes ItemType
        {
            get => (ItemTypes)(*(int*)((byte*)m_pData + 80));
            set => *(int*)((byte*)m_pData + 80) = (int)value;
        }

        public unsafe int ResourceId
        {
            get => *(int*)((byte*)m_pData + 12);
            set => *(int*)((byte*)m_pData + 12) = value;
        }

        /// <summary>
        /// Built from the native block once and cached, so later writes to the block, or edits to
        /// the returned Overlay, do not reach the other side.
        /// </summary>
        public unsafe Overlay DataOverlay
        {
            get
            {
                if (_overlay == null)
                {
                    var overlay = new Overlay();
                    overlay.FillFrom(m_pData);
                    _overlay = overlay;
                }
                return _overlay;
            }
        }

        public unsafe int LinkedResourceId
        {
            get => *(int*)((byte*)m_pData + 16);
            set => *(int*)((byte*)m_pData + 16) = value;
        }

        /// <summary>
        /// Values match the ints stored at offset 80: 0 is Portal and 1 is Counter.
        /// </summary>
        public enum ItemTypes
        {
            Portal = 0,
            Counter = 1,
        }
    }
}
