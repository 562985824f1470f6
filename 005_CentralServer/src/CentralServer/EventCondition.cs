/*
 * Typed view over a condition record: a server id plus two flags that are stored as ints in the
 * native data.
 */
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public class EventCondition: ConditionDefinitionBase
    {
        public unsafe int ServerId
        {
            get { return m_pData->ServerId; }
            set { m_pData->ServerId = value; }
        }

        /// <summary>
        /// Any nonzero stored value reads as true. The setter writes 1 for true and 0 for false.
        /// </summary>
        public unsafe bool DefaultState
        {
          [return: MarshalAs(UnmanagedType.U1)]
          get => (int) m_pData->DefaultState != 0;

          [param: MarshalAs(UnmanagedType.U1)] set => m_pData->DefaultState = value ? 1 : 0;
        }

        public unsafe bool SaveState
        {
          [return: MarshalAs(UnmanagedType.U1)]
          get => (int) m_pData->SaveState != 0;

          [param: MarshalAs(UnmanagedType.U1)] set => m_pData->SaveState = value ? 1 : 0;
        }
    }
}
