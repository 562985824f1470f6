// The ATL string objects of the C++ client library as the code holds them: one pointer to the text,
// whose 16-byte header (CStringData) sits just before it. Like the C++ classes, they convert to
// the text pointer where a string is read.
using System.Runtime.InteropServices;

namespace NativeLists
{
    /// <summary>A CString: m_T, m_pData and pString are the names the code uses for its text pointer.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public unsafe struct StringRef
    {
        [FieldOffset(0)] public char* m_T;
        [FieldOffset(0)] public char* m_pData;
        [FieldOffset(0)] public char* pString;

        public static implicit operator char*(StringRef value)
        {
            return value.m_T;
        }

        /// <summary>
        /// Assignment: the target shares the source's text (one more reference on its header)
        /// and drops its own.
        /// </summary>
        public static void CloneInstance(StringRef* target, StringRef* source)
        {
            Module1.AssignStringRef(target, source);
        }

        public static void CloneInstance(char** target, char** source)
        {
            CloneInstance((StringRef*)target, (StringRef*)source);
        }
    }

    /// <summary>A CComBSTR: the BSTR pointer.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public unsafe struct ComBstr
    {
        [FieldOffset(0)] public char* pString;

        public static implicit operator char*(ComBstr value)
        {
            return value.pString;
        }
    }
}
