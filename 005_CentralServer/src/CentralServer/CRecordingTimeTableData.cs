// The time table's map of OLE day numbers to day types (a user calendar's dayAssociation), as
// the native class's helpers reach it. The reading of a user calendar's VARIANT form from its day
// filter on (SetRecData) is in Module1.VariantHolders.cs.
using NativeLists;

namespace CentralServer
{
    internal static unsafe partial class CRecordingTimeTableData
    {
        internal static void clear_day_association(AuditPolicyBlock* map)
        {
            map->RemoveAll();
        }

        /// <summary>The entry of day nDate (day at 0, type at 4), or null.</summary>
        internal static AuditPolicyBlock.CPair* find_day_association(AuditPolicyBlock* map, int nDate)
        {
            return (AuditPolicyBlock.CPair*)map->FindNode(nDate);
        }

        internal static void insert_day_association(AuditPolicyBlock* map, int nDate, int value)
        {
            map->Insert(nDate, value);
        }
    }
}
