/*
 * Gives ONVIF server channels their configuration-object identity, cloning and serialization over
 * the small native record from NativeOnvifChannelBase. Its layout differs from the resource bases:
 * Id sits at offset 4 rather than 8, and the values handed to SetAsVariant also start at offset 4.
 * Cloning copies the four ints at offsets 4, 8, 12 and 16 by hand instead of calling a Module1
 * copy routine, then carries over the managed DatabaseType.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>Абстрактный базовый класс объекта конфигурации.</summary>
    public abstract class OnvifChannelObjectBase : NativeOnvifChannelBase, ICSObject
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
        /// Set by the constructor only; OnvifServerChannel passes its own object type here.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected OnvifChannelObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return this.CloneInstance();
        }

        public virtual OnvifServerChannel CloneEx()
        {
            return this.CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get => (CSObjectTypes)this.m_ObjectType;
        }

        public virtual unsafe int Id
        {
            get => *(int*)((long)this.m_pData + 4L);
            set => *(int*)((long)this.m_pData + 4L) = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            get
            {
                int id = *(int*)((long)this.m_pData + 4L);
                // Ids 1 to 100 count as system channels; 0, negatives and 101 do not.
                return id <= OnvifServerChannel.LastSystemObjectId && id > 0;
            }
        }

        public static int LastSystemObjectId => 100;

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId result = default;
                int id = this.Id;
                CSObjectTypes ot = this.ObjectType;
                result.Type = ot;
                result.Id = id;
                return result;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get => this._DatabaseType;
            set => this._DatabaseType = value;
        }

        protected virtual unsafe OnvifServerChannel CloneInstance()
        {
            COnvifServerChannelData* ochannel_data_m_pdata, ochannel_data_m_pdata2;
            // Throws InvalidCastException if a CreateEmpty override returns anything but an
            // OnvifServerChannel.
            OnvifServerChannel result = (OnvifServerChannel)CreateEmpty();
            // Only Id at 4, the int at 8, ParentId at 12 and ChannelId at 16 are copied, so any
            // further field in the record is not carried into the clone.
            ochannel_data_m_pdata2 = m_pData;
            ochannel_data_m_pdata = result.m_pData;
            *(int*)((long)ochannel_data_m_pdata + 4L) = *(int*)((long)ochannel_data_m_pdata2 + 4L);
            *(int*)((long)ochannel_data_m_pdata + 8L) = *(int*)((long)ochannel_data_m_pdata2 + 8L);
            *(int*)((long)ochannel_data_m_pdata + 12L) = *(int*)((long)ochannel_data_m_pdata2 + 12L);
            *(int*)((long)ochannel_data_m_pdata + 16L) = *(int*)((long)ochannel_data_m_pdata2 + 16L);
            result._DatabaseType = _DatabaseType;
            return result;
        }

        protected virtual object CreateEmpty()
        {
            return new OnvifServerChannel();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the address of Id, so the variant conversion sees the record from offset 4
            // onward.
            Module1.SetOnvifChannelAsVariant((OnvifChannelValues*)((long)this.m_pData + 4L), (NativeLists.CComVariantArray*)vData);
        }
    }
}
