/*
 * Locates the id, data channel, start time and end time columns in the Record table of a data
 * schema.
 */
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization
{
    public class MasterTableDataSchema : TableDataSchema
    {
        public MasterTableDataSchema(DataSchema schema)
            : base(schema, "Record")
        {
            // FindIndex throws InvalidDataException if any of these four fields, or the Record
            // table itself, is missing, so construction fails for such a schema.
            IdFieldIndex = FindIndex("A6A606EB-17DD-479C-9234-939A5E747615");
            DataChannelFieldIndex = FindIndex("E7772AC3-80B3-445A-A1B8-B19CDA5BE389");
            StartTimeFieldIndex = FindIndex("DD022F56-FF98-452A-851C-6D262EF2E0FD");
            EndTimeFieldIndex = FindIndex("49B2AA60-714B-4F1C-B476-3F60861A065D");
        }

        public int IdFieldIndex { get; }
        public int DataChannelFieldIndex { get; }
        public int StartTimeFieldIndex { get; }
        public int EndTimeFieldIndex { get; }
    }
}
