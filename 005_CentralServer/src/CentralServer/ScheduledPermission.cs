/*
 * A scheduled permission linking a recipient and a resource over a time span, with every value
 * kept in the native CScheduledPermissionData record. Times are stored as OLE Automation date
 * doubles and converted to DateTime on each read and write. The permission flags take two 32-bit
 * words, which GetFlags and SetFlags move in and out of a Flags<UserPermissions> value together.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public class ScheduledPermission : VersionedScheduledPermissionBase
    {
        /// <summary>
        /// Casting CSObjectTypes.ScheduledPermission to OBJECT_TYPE keeps its number, so ObjectType
        /// casts it back to the same CSObjectTypes member.
        /// </summary>
        public ScheduledPermission()
            : base((OBJECT_TYPE)CSObjectTypes.ScheduledPermission)
        {
        }

        public unsafe Int32 RecipientId
        {
            get
            {
                return ((CScheduledPermissionData*)m_pData)->nRecipientId;
            }
            set
            {
                ((CScheduledPermissionData*)m_pData)->nRecipientId = value;
            }
        }

        public unsafe Int32 ResourceId
        {
            get
            {
                return ((CScheduledPermissionData*)m_pData)->nResourceId;
            }
            set
            {
                ((CScheduledPermissionData*)m_pData)->nResourceId = value;
            }
        }

        /// <summary>
        /// DateTime.FromOADate turns the stored double into a DateTime; ToOADate on write drops the
        /// DateTime's Kind.
        /// </summary>
        public unsafe DateTime TimeFrom
        {
            get
            {
                return DateTime.FromOADate(((CScheduledPermissionData*)m_pData)->fTimeFrom);
            }
            set
            {
                ((CScheduledPermissionData*)m_pData)->fTimeFrom = value.ToOADate();
            }
        }

        public unsafe DateTime TimeTo
        {
            get
            {
                return DateTime.FromOADate(((CScheduledPermissionData*)m_pData)->fTimeTo);
            }
            set
            {
                ((CScheduledPermissionData*)m_pData)->fTimeTo = value.ToOADate();
            }
        }

        /// <summary>
        /// Builds a new Flags value from both words, so changing the returned value does not change
        /// the record until SetFlags is called.
        /// </summary>
        public unsafe Flags<UserPermissions> GetFlags()
        {
            CScheduledPermissionData* pData = ((CScheduledPermissionData*)m_pData);
            return new Flags<UserPermissions>(pData->dwFlags, pData->dwFlags2);
        }

        /// <summary>
        /// Writes both words, so the second word is overwritten as well even when only the first
        /// changed.
        /// </summary>
        public unsafe void SetFlags(Flags<UserPermissions> flags)
        {
            CScheduledPermissionData* pData = ((CScheduledPermissionData*)m_pData);
            pData->dwFlags = (Int32)flags.Value;
            pData->dwFlags2 = (Int32)flags.Value2;
        }
    }
}
