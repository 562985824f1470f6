/*
 * Locates the id, time and master record id columns in the RecordDetail table of a data schema.
 */
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization
{
    public class DetailTableDataSchema : TableDataSchema
    {
        public DetailTableDataSchema(DataSchema schema)
            : base(schema, "RecordDetail")
        {
            // TryFindIndex leaves -1 for a missing field instead of throwing, so a schema without
            // these fields still loads.
            IdFieldIndex = TryFindIndex("05BBA2EE-556B-4AF5-86EB-76B3F9DA3583");
            TimeFieldIndex = TryFindIndex("21D6E5F4-9E8A-441B-99A8-02A9891FAAFA");
            MasterRecordIdFieldIndex = TryFindIndex("9F7DE4C4-8471-4CD2-A914-BFE534130C14");
        }

        public int IdFieldIndex { get; }
        public int TimeFieldIndex { get; }
        public int MasterRecordIdFieldIndex { get; }
    }
}
