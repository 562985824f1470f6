/*
 * Converts access-control severity colours between a native CAccessControlConfiguration and a
 * managed dictionary keyed by severity. The pointer constructor reads every native entry into the
 * dictionary. CopyTo clears the native side and rebuilds it from the dictionary, so the two
 * directions mirror each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CentralServer
{
    public class AccessControlConfiguration
    {
        private Dictionary<AccessControlSeverities, Color> _SeverityColors;

        public Dictionary<AccessControlSeverities, Color> SeverityColors
        {
            get { return _SeverityColors; }
            set { _SeverityColors = value; }
        }

        internal unsafe AccessControlConfiguration(CAccessControlConfiguration * c)
        {
            _SeverityColors = new Dictionary<AccessControlSeverities, Color>();
            // Each native entry stores its colour as an ARGB Int32. A severity that appears twice
            // makes Dictionary.Add throw ArgumentException.
            for (UInt32 i = 0; i < c->_nSeverities; i++)
            {
                CAccessControlConfiguration.CSeverity* s = c->_pSeverities + i;
                Color color = Color.FromArgb(s->_Color);
                _SeverityColors.Add((AccessControlSeverities)s->_Severity, color);
            }
        }

        public AccessControlConfiguration()
        {
            _SeverityColors = new Dictionary<AccessControlSeverities, Color>();
        }

        internal unsafe void CopyTo(CAccessControlConfiguration * c)
        {
            c->Clear();
            foreach (KeyValuePair<AccessControlSeverities, Color> s in _SeverityColors)
            {
                UInt32 offset = c->AddSeverity();
                // The slot returned by AddSeverity must lie below the updated count, otherwise the
                // write at that offset would go past the entries.
                if (offset >= c->_nSeverities)
                {
                    throw new Exception("Can not proccess configuration. Fatal error");
                }
                CAccessControlConfiguration.CSeverity * p = c->_pSeverities + offset;
                p->_Severity = (Int32)s.Key;
                p->_Color = s.Value.ToArgb();
            }
        }
    }
}
