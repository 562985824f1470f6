/*
 * Wraps an IColumnReader and caches each column's searchable text in an array. The array is sized
 * to the reader's Count at construction, so each column is read from the inner reader at most
 * once.
 */
using System;

namespace Garvanex.Infrastructure.Bindings
{
    internal class CachedColumnReader : IColumnReader
    {
        private readonly IColumnReader _reader;

        private readonly String[] _fields;

        public bool IsValid { get; }

        public CachedColumnReader(IColumnReader reader)
        {
            _reader = reader;
            Count = reader?.Count ?? 0;
            _fields = new String[Count];
            // False for a null reader or zero columns, in which case the cache array is empty.
            IsValid = _reader != null && Count > 0;
        }

        public int Count { get; }

        public string ReadSearchableText(int column)
        {
            var loaded = _fields[column];
            if (loaded != null)
                return loaded;

            // Null becomes empty so the cache slot is non-null and the inner reader is not asked
            // again.
            loaded = _reader.ReadSearchableText(column) ?? String.Empty;
            _fields[column] = loaded;
            return loaded;
        }
    }
}
