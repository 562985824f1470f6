/*
 * Reads the fixed master fields from one Record row using the positions found by
 * MasterTableDataSchema, and passes the schema and row to the base class.
 */
using System;
using System.IO;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    public class TimeSeriesDatabaseMasterRecordData : TimeSeriesDatabaseRecordData<MasterTableDataSchema>
    {
        public TimeSeriesDatabaseMasterRecordData(string databaseFileId, MasterTableDataSchema schema, object[] data)
            : base(schema, data)
        {
            DatabaseFileId = databaseFileId;
            // The row holds integers boxed as long, so they are unboxed as long; the channel is
            // unboxed as long and then narrowed to int, because unboxing a long straight to int
            // throws.
            Identifier = (long)data[schema.IdFieldIndex];
            DataChannelIdentifier = (int)(long)data[schema.DataChannelFieldIndex];
            // A null start time throws InvalidDataException, while a null end time is kept as
            // null.
            var startTime = DateTimeParser.Parse(data[schema.StartTimeFieldIndex]);
            if (startTime == null)
            {
                throw new InvalidDataException("StartTime field not found in TimeSeriesDatabaseMasterRecordData");
            }
            StartTime = startTime.Value;
            EndTime = DateTimeParser.Parse(data[schema.EndTimeFieldIndex]);
        }

        public string DatabaseFileId { get; set; }
        public long Identifier { get; set; }
        public int DataChannelIdentifier { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
