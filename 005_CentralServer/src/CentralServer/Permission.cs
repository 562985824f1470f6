
/*
 * Permission reads and writes every value directly in a native CPermissionData record reached
 * through the base class's m_pData pointer, so the object caches nothing itself. Three permission
 * sets are kept: removed, added and plain flags. Each set is stored in two native fields and
 * packed into a single Flags<UserPermissions> value.
 */
namespace CentralServer
{
    public class Permission : VersionedPermissionBase
    {  
        /// <summary>
        /// The constructor passes CSObjectTypes.Permission, cast to OBJECT_TYPE, to the base.
        /// </summary>
        public Permission()
            : base((OBJECT_TYPE)CSObjectTypes.Permission)
        {
        }

        #region Member fields

        /// <summary>
        /// Setting this property writes into the native record at once.
        /// </summary>
        public unsafe int RecipientId
        {
            get { return ((CPermissionData*)m_pData)->RecipientId; }
            set { ((CPermissionData*)m_pData)->RecipientId = value; }
        }

        public unsafe int ResourceId
        {
            get { return ((CPermissionData*)m_pData)->ResourceId; }
            set { ((CPermissionData*)m_pData)->ResourceId = value; }
        }

        /// <summary>
        /// Each getter pairs the field ending in 1 with the one ending in 2. Each setter writes
        /// Value to the first field and Value2 to the second, so a set followed by a get returns
        /// both halves unchanged.
        /// </summary>
        public unsafe Flags<UserPermissions> GetRemovedFlags() { CPermissionData* p = (CPermissionData*)m_pData; return new Flags<UserPermissions>(p->RemovedFlags1, p->RemovedFlags2); }
        public unsafe void SetRemovedFlags(Flags<UserPermissions> flags) { ((CPermissionData*)m_pData)->RemovedFlags1 = flags.Value; ((CPermissionData*)m_pData)->RemovedFlags2 = flags.Value2; }

        public unsafe Flags<UserPermissions> GetAddedFlags() { CPermissionData* p = (CPermissionData*)m_pData; return new Flags<UserPermissions>(p->AddedFlags1, p->AddedFlags2); }
        public unsafe void SetAddedFlags(Flags<UserPermissions> flags) { ((CPermissionData*)m_pData)->AddedFlags1 = flags.Value; ((CPermissionData*)m_pData)->AddedFlags2 = flags.Value2; }

        public unsafe Flags<UserPermissions> GetFlags() { CPermissionData* p = (CPermissionData*)m_pData; return new Flags<UserPermissions>(p->Flags1, p->Flags2); }
        public unsafe void SetFlags(Flags<UserPermissions> flags) { ((CPermissionData*)m_pData)->Flags1 = flags.Value; ((CPermissionData*)m_pData)->Flags2 = flags.Value2; }

        #endregion // Member fields
    }
}
