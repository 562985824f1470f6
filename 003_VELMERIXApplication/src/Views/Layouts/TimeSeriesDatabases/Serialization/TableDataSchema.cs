/*
 * Base for per-table schema views: it picks the first table with the given name from a DataSchema,
 * indexes its fields by id, and finds field positions that are used to index each row's value
 * array. A missing table is treated as a table with no fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization
{
    public class TableDataSchema
    {
        private readonly Dictionary<string, DataField> _fields;

        protected TableDataSchema(DataSchema schema, string tableName)
        {
            _fields = new Dictionary<string, DataField>();
            TableName = tableName;
            Table = schema.Tables.FirstOrDefault(x => x.Name == TableName);
            // Fields are keyed by Id, so duplicate field ids make ToDictionary throw
            // ArgumentException.
            _fields = Table?.Fields.ToDictionary(x => x.Id) ?? new Dictionary<string, DataField>();
        }

        public string TableName { get; }
        public DataTable Table { get; }
        public IReadOnlyDictionary<string, DataField> Fields => _fields;

        public IEnumerable<DataField> GetUserDefinedFields()
        {
            return Table?.Fields.Where(x => x.IsSystem == false) ?? Enumerable.Empty<DataField>();
        }

        /// <summary>
        /// Throws InvalidDataException when the field or the whole table is missing; TryFindIndex
        /// returns -1 in that case instead.
        /// </summary>
        protected int FindIndex(string id)
        {
            var index = Table?.Fields.FindIndex(x => x.Id == id) ?? -1;

            if (index < 0)
            {
                throw new InvalidDataException($"Unable to find field with id {id} in {TableName} table");
            }

            return index;
        }

        protected int TryFindIndex(string id)
        {
            return Table?.Fields.FindIndex(x => x.Id == id) ?? -1;
        }
    }
}
