/*
 * Exposes a resource icon's owning resource id, a read-write int at offset 8, and its icon data, a
 * read-only string copied from the pointer at offset 16. Both come from the native record, and the
 * class fixes the object type to ResourceIcon.
 */
#nullable enable
namespace CentralServer
{
    public partial class ResourceIcon : ResourceIconBase
    {
        public ResourceIcon()
            : base((OBJECT_TYPE)CSObjectTypes.ResourceIcon)
        {
        }

        public unsafe int ResourceId
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 8);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 8) = value;
            }
        }

        public unsafe string IconData
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 16));
            }
        }
    }
}
