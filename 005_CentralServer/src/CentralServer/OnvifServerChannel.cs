
/*
 * A channel of an ONVIF server whose parent server id is kept in its own native record.
 */
namespace CentralServer
{
    /// <summary>Канал сервера онвиф.</summary>
    public partial class OnvifServerChannel : OnvifChannelObjectBase
    {
        public OnvifServerChannel()
            : base((OBJECT_TYPE)CSObjectTypes.OnvifServerChannel)
        {
        }

        /// <summary>
        /// Returns the stored ParentId at offset 12 instead of asking CSObjectRecord for the
        /// parent.
        /// </summary>
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        public unsafe int ParentId
        {
            get => *(int*)((long)m_pData + 12L);
            set => *(int*)((long)m_pData + 12L) = value;
        }

        public unsafe int ChannelId
        {
            get => *(int*)((long)m_pData + 16L);
            set => *(int*)((long)m_pData + 16L) = value;
        }
    }
}
