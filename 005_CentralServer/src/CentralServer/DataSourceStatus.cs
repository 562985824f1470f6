using System;

namespace CentralServer
{
    /// <summary>
    /// Contains status information of data sources (POS, alarm event sources, RFID, metadata).
    /// </summary>
    public class DataSourceStatus : GenericStatus
    {
        /// <summary>
        /// Starts at DateTime.MinValue until the native constructor sets it.
        /// </summary>
        private DateTime _lastDataReceivingTime = new DateTime();

        /// <summary>
        /// Time when last data was received..
        /// </summary>
        public DateTime LastDataReceivingTime { get => _lastDataReceivingTime; set => _lastDataReceivingTime = value; }

        /// <summary>
        /// The native status is cast to its generic base so the base class can fill the shared
        /// fields before the time is converted.
        /// </summary>
        internal unsafe DataSourceStatus(DataSources.CDataSourceStatus* Status) : base((CGenericStatus*)Status)
        {
            // The native time is an OLE Automation date; FromOADate throws ArgumentException for
            // values outside the range it accepts.
            _lastDataReceivingTime = DateTime.FromOADate(Status->dtLastDataReceivingTime);
        }
    }
}
