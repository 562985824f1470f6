// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace LicenseHelpers
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSimpleLicenseData
    {
        [FieldOffset(0)] public int ChannelCount;
        [FieldOffset(4)] public int VAChannelCount;
        [FieldOffset(28)] public int FeatureFlags;
        [FieldOffset(12)] public int FeatureFlags2;
        [FieldOffset(16)] public int Type;
        [FieldOffset(36)] public int ExpirationDate;
        [FieldOffset(40)] public int EndOfSupportDate;
        [FieldOffset(44)] public _GUID PurchaseId;
        [FieldOffset(80)] public CArray ModelLicenses;
        [FieldOffset(96)] public CArray ModelGroupLicenses;

        /// <summary>An array of the record (data, count, capacity, grow step).</summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public unsafe struct CArray
        {
            [FieldOffset(0)] public void* First;
            [FieldOffset(4)] public int Size;
        }

        /// <summary>A model licence and its count.</summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public unsafe struct ModelLicense
        {
            [FieldOffset(0)] public int License;
            [FieldOffset(4)] public int Count;
        }

        [StructLayout(LayoutKind.Explicit)]
        public unsafe partial struct LicenseGroup
        {
            [FieldOffset(0)] public int LicenseList;
            [FieldOffset(4)] public int LicensePrecondition;
        }
    }
}
