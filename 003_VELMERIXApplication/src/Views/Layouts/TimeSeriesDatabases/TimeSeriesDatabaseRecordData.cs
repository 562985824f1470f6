/*
 * Stores a row's non-system fields by field Id, together with the schema the row was read with.
 */
using System.Collections.Generic;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseRecordData<TSchema> where TSchema : TableDataSchema
	{
		public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();

		public TimeSeriesDatabaseRecordData(TSchema schema, object[] data)
		{
			Schema = schema;
			AddUserDefinedFields(data);
		}

		public TSchema Schema { get; }

		private void AddUserDefinedFields(object[] data)
		{
			var fields = Schema.Table.Fields;
			// Row values are matched to schema fields by position, so data needs at least as many
			// entries as the table has fields.
			for (var i = 0; i < fields.Count; ++i)
			{
				var field = fields[i];

				if (field.IsSystem)
					continue;

				Data[field.Id] = data[i];
			}
		}
	}
}
