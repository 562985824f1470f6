// The inputs of a channel's source record (x86 layout), which DeviceChannel reads by name: the
// audio input and the digital inputs follow the fields the record declares elsewhere.
using System.Runtime.InteropServices;

namespace CentralServer
{
    public unsafe partial struct CSourceData
    {
        [FieldOffset(228)] public CChannelAudioInputData Input;
        [FieldOffset(240)] public CDigitalInputArray DigitalInputs;

        /// <summary>The digital inputs (16-byte records, see ChannelDigitalInput): data and count.</summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public unsafe struct CDigitalInputArray
        {
            [FieldOffset(0)] public CChannelDigitalInputData* Data;
            [FieldOffset(4)] public int Count;
        }
    }

    /// <summary>An audio input: its id and title texts and its type, as ChannelDigitalInput's record starts.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe struct CChannelAudioInputData
    {
        [FieldOffset(0)] public char* Id;
        [FieldOffset(4)] public char* Title;
        [FieldOffset(8)] public AudioInputType Type;
    }
}
