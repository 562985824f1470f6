/*
 * Security partition linked to an access-control system. AccessControlId and ChannelId are ints at
 * offsets 28 and 32, and SystemId is the string pointer at 36, one of the offsets passed to
 * NativeRecord.Allocate; it is written only through CSObjectRecord.SetString.
 */
namespace CentralServer
{
    public class SecurityPartitionAccessControlItem : SecurityPartitionResourceEntityBase, IAccessControlItem
    {
        public virtual unsafe int AccessControlId
        {
            get => *(int*)((nint)m_pData + 28);
            set => *(int*)((nint)m_pData + 28) = value;
        }
        public virtual unsafe int ChannelId
        {
            get => *(int*)((nint)m_pData + 32);
            set => *(int*)((nint)m_pData + 32) = value;
        }
        public virtual unsafe string SystemId
        {
            get => new string(*(char**)((nint)m_pData + 36));
            set => global::CentralServer.CSObjectRecord.SetString((byte*)m_pData + 36, value);
        }
    }
}
