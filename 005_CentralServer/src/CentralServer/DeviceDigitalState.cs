/*
 * A digital input or output state: a string id and one of three states, read from a native record
 * or set through properties.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public class DeviceDigitalState
    {
        String m_Id;

        public String Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        States m_State;

        public States State
        {
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }

        public enum States
        {
            Unknown = 0,
            Inactive = 1,
            Active = 2,
        }

        internal unsafe DeviceDigitalState(CDeviceDigitalStateData* d)
        {
            // The id string pointer is the record's first field.
            char* sId = *(char**)d;
            m_Id = new String(sId);
            // The state is the Int32 4 bytes in, cast without checks, so a native value outside 0
            // to 2 is kept as an unnamed States value.
            m_State = (States)(*(Int32*)((byte*)d + 4));
        }

        public DeviceDigitalState()
        {
        }
    }
}
