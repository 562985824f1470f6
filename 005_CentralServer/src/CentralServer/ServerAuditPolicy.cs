/*
 * Mirrors a native audit policy record as managed values. The internal constructor copies the
 * retention limits and the ignored event list out of a CServerAuditPolicyData block. Callers then
 * edit the properties, and Fill writes them back into a block. The record count is capped at
 * LimitMaxRecordsToHold in both directions, while LimitMinRecordsToHold is only exposed and is not
 * applied here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CentralServer.Audit;

namespace CentralServer
{
    /// <summary>
    /// Server audit policy
    /// </summary>
    public unsafe class ServerAuditPolicy
    {
        List<EventType> _ignoredEvents;
        Int32 _maxRecordsToHold;
        Int32 _maxDaysToHold;

        public static Int32 LimitMaxRecordsToHold => 10000000;
        public static Int32 LimitMinRecordsToHold => 100000;
        /// <summary>
        /// Ignored events types
        /// </summary>
        public List<EventType> IgnoredEvents
        {
            get => _ignoredEvents;
            set { _ignoredEvents = value; }
        }
        public Int32 MaxRecordsToHold
        {
            get => _maxRecordsToHold;
            set { _maxRecordsToHold = value; }
        }
        public Int32 MaxDaysToHold
        {
            get => _maxDaysToHold;
            set { _maxDaysToHold = value; }
        }

        /// <summary>
        /// From unmanaged data
        /// </summary>
        internal ServerAuditPolicy(CServerAuditPolicyData* ServerAuditPolicyData)
        {
            void* lp;
            // Only the upper cap applies: a native value of 25,000,000 becomes 10,000,000, while
            // 50 is kept as it is.
            _maxRecordsToHold = ServerAuditPolicyData->MaxRecordsToHold > LimitMaxRecordsToHold ? LimitMaxRecordsToHold : ServerAuditPolicyData->MaxRecordsToHold;
            
            _maxDaysToHold = ServerAuditPolicyData->MaxDaysToHold;
            _ignoredEvents = new List<EventType>();
            // Walks the native list from its head and reads each entry's data pointer as one
            // EventType; an empty native list leaves an empty managed list.
            lp = ServerAuditPolicyData->EventTypes.GetHeadData();
            if (lp != null)
            {
                do
                {
                    _ignoredEvents.Add(*((EventType*)lp));
                    lp = ServerAuditPolicyData->EventTypes.GetNextData(lp);
                } while (lp != null);
            }
        }

        /// <summary>
        /// Fill in unmanaged data
        /// </summary>
        internal void Fill(CServerAuditPolicyData* ServerAuditPolicyData)
        {
            ServerAuditPolicyData->MaxRecordsToHold = _maxRecordsToHold > LimitMaxRecordsToHold ? LimitMaxRecordsToHold : _maxRecordsToHold;
            ServerAuditPolicyData->MaxDaysToHold = _maxDaysToHold;
            // The native list is cleared before entries are added back, so FindNode finds an entry
            // only when the same event type occurs twice in the managed list. Such duplicates end
            // up as a single entry with value 0.
            ServerAuditPolicyData->EventTypes.RemoveAll();
            foreach (var eventType in _ignoredEvents)
            {
                var node = ServerAuditPolicyData->EventTypes.FindNode((Int32)eventType);
                if (node == null)
                {
                    ServerAuditPolicyData->EventTypes.SetAt((Int32)eventType, 0);
                }
                else
                {
                    node->dwValue = 0;
                }
            }
        }
    }
}
