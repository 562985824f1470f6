/*
 * Exposes the recording settings of a RecordingConfigLayer record through m_pData: recording
 * profile, schedule, prerecording time, maximum duration and maximum amount. The profile and
 * schedule ids exclude each other, so setting either one to a nonzero value clears the other.
 */
namespace CentralServer
{
    public class RecordingConfig : RecordingConfigLayer
    {
        public unsafe int RecordingProfileId
        {
            set
            {
                m_pData->RecordingProfileId = value;
                // Assigning a nonzero profile clears the schedule. For example, with ScheduleId at
                // 7, setting RecordingProfileId to 3 leaves ScheduleId at 0, while setting it to 0
                // leaves ScheduleId unchanged.
                if (m_pData->RecordingProfileId != 0) m_pData->ScheduleId = 0;
            }
            get
            {
                return m_pData->RecordingProfileId;
            }
        }
        public unsafe int ScheduleId
        {
            set
            {
                m_pData->ScheduleId = value;
                // Assigning a nonzero schedule clears the profile id. Setting 0 leaves the profile
                // id as it was.
                if (m_pData->ScheduleId != 0) m_pData->RecordingProfileId = 0;
            }
            get
            {
                return m_pData->ScheduleId;
            }
        }
        public unsafe int PrerecordingTime
        {
            set
            {
                m_pData->PrerecordingTime = value;
            }
            get
            {
                return m_pData->PrerecordingTime;
            }
        }
        public unsafe double MaxDuration
        {
            set
            {
                m_pData->MaxDuration = value;
            }
            get
            {
                return m_pData->MaxDuration;
            }
        }
        public unsafe double MaxAmount
        {
            set
            {
                m_pData->MaxAmount = value;
            }
            get
            {
                return m_pData->MaxAmount;
            }
        }
    }
}
