// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace CentralServer
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CEventActionRuleData
    {
        [FieldOffset(4)] public int ServerId;
        [FieldOffset(8)] public int Enabled;
        [FieldOffset(12)] public int SourceId;
        [FieldOffset(16)] public int EventId;
        [FieldOffset(20)] public int TargetId;
        [FieldOffset(24)] public int ActionId;
        [FieldOffset(28)] public int ConditionId;
        [FieldOffset(32)] public int ScheduleId;
        [FieldOffset(36)] public int ExecutionIntervalMs;
        [FieldOffset(40)] public int PauseTimeMs;
        [FieldOffset(44)] public CentralServer.EventActionRulePauseMode PauseMode;
        [FieldOffset(48)] public int ActionParameterId;
        [FieldOffset(52)] public int ActionParameter;
    }
}
