/*
 * Exposes an escalation rule whose fields live in a native record at m_pData, reading and writing
 * them in place at fixed byte offsets instead of copying them. Scalars are plain ints, the begin
 * time is an OLE Automation date double, and the comment is a pointer to a wide null-terminated
 * string. Each optional state or severity is a native optional followed by a presence byte, and
 * that byte is tested before Module1 is asked for the value. Nothing is cached here, so each get
 * reflects the record's current contents and each set changes the record directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer
{
    public class BookmarkEscalationRule: BookmarkEscalationObjectBase, IEnableable
    {
        /// <summary>
        /// Reports the parent as the int at offset 32, the same slot ParentId reads and writes.
        /// </summary>
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        public virtual unsafe bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Only a stored 1 counts as enabled; 0, 2 or any other value reads as false.
                int storedValue = *(int*)((nint)m_pData + 28);
                return storedValue == 1;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The setter normalises to 0 or 1, so a value written here reads back unchanged
                // through the getter.
                int flag;
                if (!value)
                {
                    flag = 0;
                }
                else
                {
                    flag = 1;
                }
                int storedValue = flag;
                *(int*)((nint)m_pData + 28) = storedValue;
            }
        }

        public unsafe int ParentId {
            get { return *(int*)((nint)m_pData + 32); }
            set { *(int*)((nint)m_pData + 32) = value; } }

        public unsafe int TimeoutSeconds {
            get { return *(int*)((nint)m_pData + 36); }
            set { *(int*)((nint)m_pData + 36) = value; } }

        public unsafe DateTime BeginTime
        {
            get
            {
                double oaDate = *(double*)((nint)m_pData + 40);
                // Any stored value at or below zero reads as DateTime.MinValue, so the -1.0 the
                // setter writes, a zeroed record and any date whose OA value is not positive all
                // come back as MinValue.
                if (0 < oaDate)
                {
                    return DateTime.FromOADate(oaDate);
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                // MinValue is not converted but stored as -1.0, marking the time as unset.
                if (value == DateTime.MinValue)
                {
                    *(double*)((nint)m_pData + 40) = -1.0;
                }
                else
                {
                    double oaDate = value.ToOADate();
                    *(double*)((nint)m_pData + 40) = oaDate;
                }
            }
        }

        public unsafe string ActionComment
        {
            get
            {
                // The int at offset 64 holds the address of a null-terminated wide string; new
                // string copies it, so the result does not follow later changes to the native
                // text.
                char* comment = (char*)*(int*)((nint)m_pData + 64);
                return new string(comment);
            }
        }

        public unsafe Severity? FilterSeverity {
            get
            {
                // The byte at offset 60, just after the optional at 56, tells whether a severity
                // is present; when it is zero the getter returns null without calling Module1.
                if (*(byte*)((nint)m_pData + 60) != 0)
                {
                    Severity? severity = (Severity?)*(int*)Module1.GetOptionalSeverity((std.OptionalSeverity*)((nint)m_pData + 56));
                    return severity;
                }
                else
                {
                    return default;
                }
            } }

        public unsafe Severity? ActionSeverity {
            get
            {
                // Same layout as FilterSeverity, shifted: presence byte at 80 guards the optional
                // at 76.
                if (*(byte*)((nint)m_pData + 80) != 0)
                {
                    Severity? severity = (Severity?)*(int*)Module1.GetOptionalSeverity((std.OptionalSeverity*)((nint)m_pData + 76));
                    return severity;
                }
                else
                {
                    return default;
                }
            } }

        public unsafe BookmarkState? FilterState {
            get
            {
                // Presence byte at 52 guards the optional state at 48.
                if (*(byte*)((nint)m_pData + 52) != 0)
                {
                    BookmarkState? state = (BookmarkState?)*(int*)Module1.GetOptionalBookmarkState((std.OptionalBookmarkState*)((nint)m_pData + 48));
                    return state;
                }
                else
                {
                    return default;
                }
            } }

        public unsafe BookmarkState? ActionState {
            get
            {
                // Presence byte at 72 guards the optional state at 68.
                if (*(byte*)((nint)m_pData + 72) != 0)
                {
                    BookmarkState? state = (BookmarkState?)*(int*)Module1.GetOptionalBookmarkState((std.OptionalBookmarkState*)((nint)m_pData + 68));
                    return state;
                }
                else
                {
                    return default;
                }
            } }
    }

}
