/*
 * Holds one device digital output's id and state, filled either from a native struct pointer or
 * through its properties.
 */
using System;

namespace CentralServer
{
	public class DeviceDigitalOutputState
	{
		public enum States 
		{ 
			Unknown = 0, 
			Inactive = 1, 
			Active = 2 
		};

        string id;
        States state;

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public States State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// new string reads the char pointer up to the first null character, so the native id
        /// buffer must be null-terminated.
        /// </summary>
        internal unsafe DeviceDigitalOutputState(CDeviceDigitalOutputStateData* d)
        {
			Char* str = d->id;
			id = new string(str);
            state = d->state;
        }

        /// <summary>
        /// Leaves id null and state at Unknown (0) until the properties are set.
        /// </summary>
        public DeviceDigitalOutputState()
        {
        }
	}
}
