using System.Collections.Generic;
using System.Drawing;
using NativeLists;

namespace CentralServer
{
    /// <summary>
    /// The native bookmark policy (36 bytes, as CopyServerBookmarkPolicyData copies it): the records
    /// and days to hold at 0 and 4, the severity-to-colour map at 8 (an ordered int map; colours as
    /// ARGB) and the records limit at 32.
    /// </summary>
    public unsafe partial class ServerBookmarkPolicy
    {
        internal ServerBookmarkPolicy(CServerBookmarkPolicyData* ServerBookmarkPolicyData)
        {
            byte* data = (byte*)ServerBookmarkPolicyData;
            _maxRecordsToHold = *(int*)data;
            _maxDaysToHold = *(int*)(data + 4);
            _limitMaxRecordsToHold = *(int*)(data + 32);
            _severityColors = new Dictionary<Severity, Color>();
            AuditPolicyBlock* colors = (AuditPolicyBlock*)(data + 8);
            for (void* lp = colors->GetHeadData(); lp != null; lp = colors->GetNextData(lp))
            {
                _severityColors[(Severity)(*(int*)lp)] = Color.FromArgb(*(int*)((byte*)lp + 4));
            }
        }

        /// <summary>Fill in unmanaged data; the colour map is rebuilt from SeverityColors.</summary>
        internal void Fill(CServerBookmarkPolicyData* ServerBookmarkPolicyData)
        {
            byte* data = (byte*)ServerBookmarkPolicyData;
            *(int*)data = _maxRecordsToHold;
            *(int*)(data + 4) = _maxDaysToHold;
            AuditPolicyBlock* colors = (AuditPolicyBlock*)(data + 8);
            colors->RemoveAll();
            foreach (KeyValuePair<Severity, Color> severityColor in _severityColors)
            {
                colors->SetAt((int)severityColor.Key, severityColor.Value.ToArgb());
            }
        }
    }
}
