// Native archive track record of the C++ client library (48 bytes, x86), as CopyArchiveTrack and
// ArchiveTrack.FromNative read it. String members are CString data pointers.
using System.Runtime.InteropServices;

namespace Srv
{
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe struct CArchiveTrack
    {
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct CChannel
        {
            [FieldOffset(0)] public int ServerId;
            [FieldOffset(4)] public char* DomainId;
            [FieldOffset(12)] public char* ChannelGuid;
        }

        /// <summary>Kind of track; 0 is the primary track.</summary>
        public enum Type
        {
        }

        [FieldOffset(0)] public CChannel Channel;
        [FieldOffset(16)] public int ChannelId;
        [FieldOffset(20)] public int type;
        [FieldOffset(24)] public char* Title;
        [FieldOffset(28)] public int Streams;
        [FieldOffset(32)] public byte Operational;
        [FieldOffset(40)] public double Duration;
    }
}
