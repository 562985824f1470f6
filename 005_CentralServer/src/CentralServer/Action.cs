/*
 * Typed view over an action's native record. Each property reads or writes one field of the
 * CActionData block held by the base wrapper, so any change goes straight into that unmanaged
 * memory.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public class Action : ActionDefinitionBase
    {
        public unsafe int TargetId
        {
            get { return m_pData->TargetId; }
            set { m_pData->TargetId = value; }
        }

        public unsafe ActionTypes ActionType
        {
            get { return m_pData->RecordingAction; }
            set { m_pData->RecordingAction = value; }
        }

        public unsafe int ResourceParameterId
        {
            get { return m_pData->ParameterId; }
            set { m_pData->ParameterId = value; }
        }

        public unsafe string Parameters => new string(m_pData->Params.pString);
    }
}
