/*
 * Turns a native performance status record into a managed error code, status time and dictionary
 * of values keyed by item type. The parameterless constructor sets nothing, so PerformanceValues
 * stays null until it is assigned.
 */
using System.Collections.Generic;
using VMS.Shared;

namespace CentralServer
{
    public class PerformanceServerStatus
    {
        private int errorCode;
        private double statusTime;
        private Dictionary<PerformanceItemTypes, double> performanceValues;

        public PerformanceServerStatus(){}

        internal unsafe PerformanceServerStatus(CServerPerformanceStatusData* Data)
        {
            errorCode = Data->nErrorCode;
            statusTime = Data->dTime;
            performanceValues = new Dictionary<PerformanceItemTypes, double>();

            // Walks the native list from its head through position handles until GetNext returns
            // null. Add throws if two entries share a type, so the list must hold each type at
            // most once.
            for (var pos = Data->m_Values.GetHeadPosition(); pos != null; pos = Data->m_Values.GetNext(pos))
            {
                var p = Data->m_Values.GetData(pos);
                performanceValues.Add((PerformanceItemTypes)p->nType, p->dbValue);
            }
        }

        public int ErrorCode { get => errorCode; set => errorCode = value; }
        public double StatusTime { get => statusTime; set => statusTime = value; }
        public Dictionary<PerformanceItemTypes, double> PerformanceValues { get => performanceValues; set => performanceValues = value; }
    }
}
