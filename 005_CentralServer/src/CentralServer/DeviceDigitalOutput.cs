/*
 * Holds one digital output's settings: its enabled flag, capability bits, mode, pulse time in
 * milliseconds, pulse time in seconds, a list of pulse times in seconds, and its idle state. The
 * parameterless constructor leaves all of these at their defaults, for callers to fill through the
 * properties. The internal unsafe constructor fills them from a native record by reading fixed
 * byte offsets. Clone builds a separate object from the current values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer
{
    public class DeviceDigitalOutput : TitleIdPair
    {
        /// <summary>
        /// Capability values are powers of two so they can be combined; for example Switch |
        /// PulseTime is 5, and each bit should be tested on its own.
        /// </summary>
        [Flags]
        public enum Capability
        {
            Switch = 1,
            Pulse = 2,
            PulseTime = 4,
            State = 8,
            IdleState = 16,
            PulseTimeFloat = 32,
            PulseTimeRange = 64,
            PulseTimeList = 128,
        };

        /// <summary>
        /// Modes values are consecutive, not bits, so an output is in exactly one mode at a time.
        /// </summary>
        public enum Modes : int
        {
            Switch = 0,
            InvertedSwitch = 1,
            Pulse = 2,
        }

        #region Data members

        /// <summary>
        /// MarshalAs U1 makes the bool marshal as a single byte instead of the default four-byte
        /// form.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        private bool m_IsEnabled;
        private string m_InternalId;
        private Capability m_Capabilities;
        private Modes m_Modes;
        private int m_PulseTimeMsec;
        private float m_PulseTimeSec;
        private List<float> m_PulseTimeListSec;
        private bool m_idleState;

        public bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_IsEnabled; }
            [param: MarshalAs(UnmanagedType.U1)] set { m_IsEnabled = value; }
        }
        public string InternalId { get { return m_InternalId; } set { m_InternalId = value; } }
        public Capability Capabilities { get { return m_Capabilities; } set { m_Capabilities = value; } }
        public Modes Mode { get { return m_Modes; } set { m_Modes = value; } }
        public int PulseTime { get { return m_PulseTimeMsec; } set { m_PulseTimeMsec = value; } }
        public float PulseTimeFloat { get { return m_PulseTimeSec; } set { m_PulseTimeSec = value; } }
        public List<float> PulseTimeList { get { return m_PulseTimeListSec; } set { m_PulseTimeListSec = value; } }
        public bool IdleState
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_idleState; }
            [param: MarshalAs(UnmanagedType.U1)] set { m_idleState = value; }
        }

        #endregion Data members

        public DeviceDigitalOutput()
        {
        }

        /// <summary>
        /// Reads the 52-byte native output record as its copy does: the id, title and internal id
        /// strings at 0, 4 and 8, the enabled flag, capabilities, mode and pulse time at 12 to 24,
        /// the pulse time in seconds at 28, the list of pulse times at 32 (data, count) and the idle
        /// state at 48.
        /// </summary>
        internal unsafe DeviceDigitalOutput(CDeviceDigitalOutputData* Data)
            : base(*(char**)((byte*)Data + 4), *(char**)Data)
        {
            m_InternalId = new string(*(char**)((byte*)Data + 8));
            // Any nonzero int counts as enabled, not just 1.
            m_IsEnabled = *(int*)((byte*)Data + 12) != 0;
            m_Capabilities = (Capability)(*(int*)((byte*)Data + 16));
            m_Modes = (Modes)(*(int*)((byte*)Data + 20));
            m_PulseTimeMsec = *(int*)((byte*)Data + 24);
            m_PulseTimeSec = *(float*)((byte*)Data + 28);
            m_PulseTimeListSec = new List<float>();
            // The list's data address is read as a 4-byte int, the same width as the string
            // pointers at offsets 0, 4 and 8, and is then used as a float pointer.
            float* pulseTimes = (float*)*(int*)((byte*)Data + 32);
            int count = *(int*)((byte*)Data + 36);
            // When count is 0 or negative the loop never runs, pulseTimes is not read, and the
            // list stays empty rather than null.
            for (int i = 0; i < count; i++)
            {
                m_PulseTimeListSec.Add(pulseTimes[i]);
            }
            // The idle state is read at offset 48, so bytes 40 to 47 are skipped.
            m_idleState = *(int*)((byte*)Data + 48) != 0;
        }

        /// <summary>
        /// The list is copied, so editing the clone's PulseTimeList leaves the original untouched.
        /// A null PulseTimeList stays null in the clone.
        /// </summary>
        public DeviceDigitalOutput Clone()
        {
            // Id and Title go through the base properties, while the other values are copied
            // straight from the fields.
            var newDO = new DeviceDigitalOutput
            {
                Id = this.Id,
                m_IsEnabled = this.m_IsEnabled,
                Title = this.Title,
                m_Capabilities = this.m_Capabilities,
                m_InternalId = this.m_InternalId,
                m_Modes = this.m_Modes,
                m_PulseTimeMsec = this.m_PulseTimeMsec,
                m_idleState = this.m_idleState,
                PulseTimeFloat = this.PulseTimeFloat,
                PulseTimeList = this.PulseTimeList == null ? null : new List<float>(this.PulseTimeList)
            };

            return newDO;
        }
    }
}
