/*
 * Builds a detail record from a raw row. The base class copies the user-defined fields, and the
 * schema's field indexes locate the identifier, time and master record identifier.
 */
using System;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseDetailRecordData : TimeSeriesDatabaseRecordData<DetailTableDataSchema>
	{
		public TimeSeriesDatabaseDetailRecordData(DetailTableDataSchema schema, object[] data)
			: base(schema, data)
		{
			Identifier = (long)data[schema.IdFieldIndex];
			var parsedTime = DateTimeParser.Parse(data[schema.TimeFieldIndex]);
			// Throws when the time value cannot be parsed.
			if (!parsedTime.HasValue)
				throw new System.IO.InvalidDataException("Time field not found in TimeSeriesDatabaseDetailRecordData");
			Time = parsedTime.Value;
			MasterRecordIdentifier = (long)data[schema.MasterRecordIdFieldIndex];
		}

		public long Identifier { get; set; }

		public DateTime Time { get; set; }
			
		public long MasterRecordIdentifier { get; set; }
	}
}
