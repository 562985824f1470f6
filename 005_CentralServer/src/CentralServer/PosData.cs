/*
 * Holds one POS data item's id, text, rule flags and variables; Variables stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using CentralServer;

namespace CentralServer
{
    public class PosData
    {
        public PosData()
        {
        }

        public string DataId;
        public string Text;
        public PosConfigRuleFlags Flags;
        public Dictionary<string, string> Variables;
    }
}
