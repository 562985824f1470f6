using System;
using System.Reflection;
using System.Runtime.InteropServices;
using CentralServer;
using Xunit;

namespace VELMERIX.Tests.CentralServer
{
    public class VariantFormTests
    {
        /// <summary>
        /// A record's VARIANT form as the server sends it: VT_ARRAY|VT_VARIANT over the field values
        /// in offset order. Mono marshals no SAFEARRAY, so the array is laid out here by hand.
        /// </summary>
        private static unsafe IntPtr RecordForm(object[] fields)
        {
            int variantSize = IntPtr.Size == 4 ? 16 : 24;
            IntPtr elements = Marshal.AllocHGlobal(variantSize * fields.Length);
            for (int i = 0; i < fields.Length; i++)
            {
                Marshal.GetNativeVariantForObject(fields[i], elements + i * variantSize);
            }
            IntPtr safeArray = Marshal.AllocHGlobal(8 + 3 * IntPtr.Size + 8);
            *(ushort*)safeArray = 1;
            *(uint*)((byte*)safeArray + 4) = (uint)variantSize;
            *(IntPtr*)((byte*)safeArray + 8 + IntPtr.Size) = elements;
            *(uint*)((byte*)safeArray + 8 + 2 * IntPtr.Size) = (uint)fields.Length;
            *(int*)((byte*)safeArray + 12 + 2 * IntPtr.Size) = 0;
            IntPtr variant = Marshal.AllocHGlobal(variantSize);
            *(ushort*)variant = 0x200C;
            *(IntPtr*)((byte*)variant + 8) = safeArray;
            return variant;
        }

        [Fact]
        public void AnEventActionRuleFromTheServersReplyTakesItsFieldsInOffsetOrder()
        {
            // The rule as a list entry of the server's reply fills it (EventActionRuleObjectBase.SetAsVariant, internal).
            var rule = new EventActionRule();
            MethodInfo setAsVariant = typeof(EventActionRule).GetMethod("SetAsVariant", BindingFlags.Instance | BindingFlags.NonPublic);
            setAsVariant.Invoke(rule, new object[] { RecordForm(new object[] { 11, 1, 13, 14, 15, 16, 17, 18, 19, 20, (int)EventActionRulePauseMode.ExtendPostponedActionPauseTime, 22, 23 }) });

            Assert.Equal(new[] { 11, 13, 14, 15, 16, 17, 18, 19, 20, 22, 23 },
                new[] { rule.ServerId, rule.SourceId, rule.EventId, rule.TargetId, rule.ActionId, rule.ConditionId, rule.ScheduleId, rule.ExecutionIntervalMs, rule.PauseTimeMs, rule.ActionParameterId, rule.ActionParameter });
            Assert.True(rule.IsEnabled);
            Assert.Equal(EventActionRulePauseMode.ExtendPostponedActionPauseTime, rule.PauseMode);
        }
    }
}
