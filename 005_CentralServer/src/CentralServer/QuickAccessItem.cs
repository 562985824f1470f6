/*
 * Exposes a quick access item's resource id, a read-write int at offset 12, and its quick access
 * id, a read-only string copied from the pointer at offset 16. Both come from the native record
 * set up by NativeQuickAccessHolder, and the class fixes the object type to QuickAccessItem.
 */
#nullable enable
namespace CentralServer
{
    public partial class QuickAccessItem : QuickAccessItemBase
    {
        public QuickAccessItem()
            : base((OBJECT_TYPE)CSObjectTypes.QuickAccessItem)
        {
        }

        public unsafe int ResourceId
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 12);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 12) = value;
            }
        }

        public unsafe string QuickAccessId
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 16));
            }
        }
    }
}
