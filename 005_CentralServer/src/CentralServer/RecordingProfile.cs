/*
 * Recording profile settings mapped one-to-one onto fields of the native profile record. Every
 * getter reads and every setter writes that record directly, with no range checks or validation.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public  class RecordingProfile : RecordingProfileLayer
    {

		public unsafe Boolean VideoEnabled
        {
	        // Any stored value above 0 reads as true: 2 is on, while 0 or a negative value is off.
	        // The setter writes only 1 or 0, and the other Boolean settings in this class follow
	        // the same rule.
	        [return: MarshalAs(UnmanagedType.U1)]
	        get { return (m_pData->VideoRecording > 0 ? true : false); }
	        [param: MarshalAs(UnmanagedType.U1)]
	        set { m_pData->VideoRecording = ( value ? 1 : 0 ); }
        }

        public unsafe Double VideoFrameRateLimit
        {
            // Stored as given, so a zero or negative limit reaches the native record unchanged;
            // the alert limit below behaves the same way.
            get { return m_pData->VideoFrameLimit; }
            set { m_pData->VideoFrameLimit = value; }
        }

		public unsafe Double AlertVideoFrameRateLimit
        {
	        get { return m_pData->AlertVideoFrameLimit; }
	        set { m_pData->AlertVideoFrameLimit = value; }
        }

		public unsafe Boolean AudioEnabled
        {
	        [return: MarshalAs(UnmanagedType.U1)]
	        get { return (m_pData->AudioRecording > 0 ? true : false); }
	        [param: MarshalAs(UnmanagedType.U1)]
	        set { m_pData->AudioRecording = (value ? 1 : 0); }
        }

		public unsafe RecordingModeFlags AudioRecordingFlags
        {
	        // Cast both ways without validation, so combined flags or values outside the enum pass
	        // through as their raw integer.
	        get { return (RecordingModeFlags)m_pData->AudioRecordingFlags; }
	        set { m_pData->AudioRecordingFlags = (int)value; }
        }

		public unsafe Boolean VideoMotionEnabled
        {
	        [return: MarshalAs(UnmanagedType.U1)]
	        get { return (m_pData->VideoMotionRecording > 0 ? true : false); }
	        [param: MarshalAs(UnmanagedType.U1)]
	        set { m_pData->VideoMotionRecording = (value ? 1 : 0); }
        }

		public unsafe Boolean EventEnabled
        {
	        [return: MarshalAs(UnmanagedType.U1)]
	        get { return (m_pData->EventRecording > 0 ? true : false); }
	        [param: MarshalAs(UnmanagedType.U1)]
	        set { m_pData->EventRecording = (value ? 1 : 0); }
        }

		public unsafe Boolean VideoMetaEnabled
        {
	        [return: MarshalAs(UnmanagedType.U1)]
	        get { return (m_pData->VideoMetaRecording > 0 ? true : false); }
	        [param: MarshalAs(UnmanagedType.U1)]
	        set { m_pData->VideoMetaRecording = (value ? 1 : 0); }
        }

		public unsafe Int32 PostAlertInterval
        {
	        // No range check; any integer, including a negative one, is written as given.
	        get { return m_pData->PostAlertInterval; }
	        set { m_pData->PostAlertInterval = value; }
        }

		public unsafe Boolean AlertOnMotion
        {
	        [return: MarshalAs(UnmanagedType.U1)]
	        get { return (m_pData->AlertOnMotion > 0 ? true : false); }
	        [param: MarshalAs(UnmanagedType.U1)]
	        set { m_pData->AlertOnMotion = (value ? 1 : 0); }
        }
    }
}
