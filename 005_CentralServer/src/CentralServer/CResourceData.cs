// Native resource record of the C++ client library (24 bytes, x86): the part every configuration
// record starts with. CopyResourceData copies +4 to +20 and leaves +0 alone; the text at +16 is a
// CString. The wrappers reach the same slots under several names, so those names overlap here.
using System.Runtime.InteropServices;

namespace CentralServer
{
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct CResourceData
    {
        public struct CObjectId
        {
            public int id;
        }

        public struct CObjectHeader
        {
            public int ObjectId;
            public int ObjectVer;
        }

        public struct CVmsObjectHeader
        {
            public int g_nId;
            public int g_nVersion;
        }

        [FieldOffset(4)] public int _Id;
        [FieldOffset(4)] public int id;
        [FieldOffset(4)] public CObjectId objectId;
        [FieldOffset(4)] public CObjectHeader ObjectHeader;
        [FieldOffset(4)] public CVmsObjectHeader VmsObjectHeader;

        [FieldOffset(8)] public int _ResourceVersion;
        [FieldOffset(8)] public int iResourceVersion;
        [FieldOffset(8)] public int resourceVersion;
        [FieldOffset(8)] public int mVersion;
        [FieldOffset(8)] public int nVersion;

        [FieldOffset(12)] public int _FolderId;
        [FieldOffset(12)] public int dwFolderID;
        [FieldOffset(12)] public int folerId;
        [FieldOffset(12)] public int folder_id;
        [FieldOffset(12)] public int g_nFolderId;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(12)] public int nFolderId;

        [FieldOffset(16)] public char* _ResourceName;
        [FieldOffset(16)] public char* sTitle;
        [FieldOffset(16)] public NativeLists.StringRef Title;
        [FieldOffset(16)] public NativeLists.StringRef name;
        [FieldOffset(16)] public char* pString;

        [FieldOffset(20)] public RESOURCE_TYPE _ResourceType;

        /// <summary>The resource part from offset 4 on, as a group record's VARIANT form fills it.</summary>
        [FieldOffset(4)] public global::ClientUnitGroupFields groupFields;

        /// <summary>Copies the resource part (CopyResourceData): +4 to +20, the title shared.</summary>
        public static void CloneInstance(CResourceData* target, CResourceData* source)
        {
            Module1.CopyResourceData(target, source);
        }
    }
}
