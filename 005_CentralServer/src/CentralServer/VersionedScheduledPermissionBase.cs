/*
 * Adds a read-only object version, taken from the native scheduled permission record, to
 * ScheduledPermissionBase.
 */
using System;

namespace CentralServer
{
    public abstract class VersionedScheduledPermissionBase : ScheduledPermissionBase
    {
        protected VersionedScheduledPermissionBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        ////=====================================================

        public virtual unsafe Int32 ObjectVersion
        {
            get
            {
                return ((CScheduledPermissionData*)m_pData)->dwObjectVersion;
            }
        }
    }
}
