// A password member of the native records: its text (a CString) and, 4 bytes on, the length or
// state word the code tests against zero. It converts to its text like the string it holds.
namespace CentralServer
{
    public unsafe partial struct CPassword
    {
        public static implicit operator char*(CPassword value)
        {
            return value.m_sTxt.m_T;
        }
    }
}
