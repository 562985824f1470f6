/*
 * Defines the event schedule. Its object type is fixed to OBJECT_TYPE.EVENT_SCHEDULE, and its user
 * calendar id is read and written in the native schedule record.
 */
using VMS.Shared;

namespace CentralServer
{
    public abstract class ScheduleDefinitionBase : ScheduleResourceBase
    {
        public ScheduleDefinitionBase()
          : base(OBJECT_TYPE.EVENT_SCHEDULE)
        {
        }
    }

    public class EventSchedule: ScheduleDefinitionBase
    {
        public unsafe int UserCalendarId
        {
            get { return m_pData->UserCalendarId; }
            set { m_pData->UserCalendarId = value; }
        }
    }
}
