/*
 * Reads a Bolid Orion connection record at the same offsets AccessControlConfig uses for type,
 * host, port, user and password; only Port can be written.
 */
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public class BolidOrionConfig : EnableableBolidOrionBase
    {
        public unsafe AccessControlTypes AccessControlType => (AccessControlTypes)(*(int*)((nint)m_pData + 36));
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
            // Offset 52 + 4 = 56 is the flag IsPasswordSet reads. When it is not positive nothing
            // happens; otherwise the native string is reset and the flag is zeroed.
            if ((*(int*)((nint)pdwPassword + 4) > 0 ? 1 : 0) == 0)
                return;
            Module1.ResetPasswordString((NativeLists.ElementHandle*)pdwPassword);
            *(int*)((nint)pdwPassword + 4) = 0;
        }
    }
}
