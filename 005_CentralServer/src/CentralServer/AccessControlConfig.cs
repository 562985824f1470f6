/*
 * Presents a native access-control record as typed properties, each reading or writing a fixed
 * byte offset from m_pData, the buffer owned by NativeResourceBase. String properties copy the
 * wide-character pointer at their offset into a new managed string, so a string already returned
 * does not follow later native changes; only the numeric fields and the merge flag have setters.
 */
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public class AccessControlConfig : EnableableResourceBase
    {
        public unsafe AccessControlTypes AccessControlType
        {
            get => (AccessControlTypes)(*(int*)((nint)m_pData + 36));
            set => *(int*)((nint)m_pData + 36) = (int)value;
        }
        public unsafe bool MergeDoors
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => (*(int*)((nint)m_pData + 64) & 1) > 0;
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only bit 0 of the int at offset 64 changes: OR with 1 sets it and AND with -2
                // clears it, so 6 becomes 7 and 7 becomes 6, with the other bits kept.
                if (value)
                    *(int*)((nint)m_pData + 64) |= 1;
                else
                    *(int*)((nint)m_pData + 64) &= -2;
            }
        }
        public unsafe int ServerId
        {
            get => *(int*)((nint)m_pData + 32);
            set => *(int*)((nint)m_pData + 32) = value;
        }
        public unsafe string Host => new string(*(char**)((nint)m_pData + 40));
        public unsafe int Port
        {
            get => *(int*)((nint)m_pData + 44);
            set => *(int*)((nint)m_pData + 44) = value;
        }
        public unsafe string User => new string(*(char**)((nint)m_pData + 48));
        public unsafe string Password => new string(*(char**)((nint)m_pData + 52));
        public unsafe bool IsPasswordSet
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => *(int*)((nint)m_pData + 56) > 0;
        }
        public unsafe void ResetPassword()
        {
            var pdwPassword = (CPassword*)((nint)m_pData + 52);
            // The password handle sits at offset 52 and its flag at 52 + 4 = 56, the same int
            // IsPasswordSet reads. Nothing happens when the flag is zero or negative; otherwise
            // the native string is reset and the flag is zeroed, so IsPasswordSet turns false.
            if ((*(int*)((nint)pdwPassword + 4) > 0 ? 1 : 0) == 0)
                return;
            Module1.ResetPasswordString((NativeLists.ElementHandle*)pdwPassword);
            *(int*)((nint)pdwPassword + 4) = 0;
        }
        public unsafe string Parameters => new string(*(char**)((nint)m_pData + 60));
        public unsafe string Definitions => new string(*(char**)((nint)m_pData + 68));
    }
}
