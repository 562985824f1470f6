/*
 * Typed view over an event-action rule record. Each property maps to one field of the native
 * record. The rule links its event, action, condition and schedule by id and carries execution and
 * pause settings. Its object type is the EventActionRule value of CSObjectTypes, cast to
 * OBJECT_TYPE.
 */
using System.Runtime.InteropServices;

namespace CentralServer
{
    public class EventActionRule : EventActionRuleObjectBase, IEnableable
    {
        public EventActionRule()
            : base((OBJECT_TYPE)CSObjectTypes.EventActionRule)
        {
        }

        /// <summary>
        /// 24 * 60 * 60 * 1000 = 86,400,000, the number of milliseconds in one day.
        /// </summary>
        public static readonly int MaximumPauseTimeMs = 24 * 60 * 60 * 1000;

        public unsafe int ServerId
        {
            get { return m_pData->ServerId; }
            set { m_pData->ServerId = value; }
        }

        /// <summary>
        /// The getter counts only a stored 1 as enabled, so a stored 2 reads as false. The setter
        /// writes only 1 or 0. EventCondition's flags differ, treating any nonzero value as true.
        /// </summary>
        public virtual unsafe bool IsEnabled
        {
          [return: MarshalAs(UnmanagedType.U1)]
          get => m_pData->Enabled == 1;

          [param: MarshalAs(UnmanagedType.U1)] set => m_pData->Enabled = value ? 1 : 0;
        }

        public unsafe int SourceId
        {
            get { return m_pData->SourceId; }
            set { m_pData->SourceId = value; }
        }

        public unsafe int EventId
        {
            get { return m_pData->EventId; }
            set { m_pData->EventId = value; }
        }

        public unsafe int TargetId
        {
            get { return m_pData->TargetId; }
            set { m_pData->TargetId = value; }
        }


        public unsafe int ActionId
        {
            get { return m_pData->ActionId; }
            set { m_pData->ActionId = value; }
        }

        public unsafe int ConditionId
        {
            get { return m_pData->ConditionId; }
            set { m_pData->ConditionId = value; }
        }

        public unsafe int ScheduleId
        {
            get { return m_pData->ScheduleId; }
            set { m_pData->ScheduleId = value; }
        }

        public unsafe int ExecutionIntervalMs
        {
            get { return m_pData->ExecutionIntervalMs; }
            set { m_pData->ExecutionIntervalMs = value; }
        }

        /// <summary>
        /// The value is stored as given; this setter does not compare it with MaximumPauseTimeMs.
        /// </summary>
        public unsafe int PauseTimeMs
        {
            get { return m_pData->PauseTimeMs; }
            set { m_pData->PauseTimeMs = value; }
        }

        public unsafe EventActionRulePauseMode PauseMode
        {
            get { return m_pData->PauseMode; }
            set { m_pData->PauseMode = value; }
        }

        public unsafe int ActionParameterId
        {
            get { return m_pData->ActionParameterId; }
            set { m_pData->ActionParameterId = value; }
        }

        public unsafe int ActionParameter
        {
            get { return m_pData->ActionParameter; }
            set { m_pData->ActionParameter = value; }
        }
    }
}
