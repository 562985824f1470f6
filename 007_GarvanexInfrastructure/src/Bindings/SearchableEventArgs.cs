using System;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Provide RowReader (to get rows of searchable text)
    /// and SearchableColumnsInfo (to allow interpret RowReader's content)
    /// </summary>
    public class SearchableEventArgs : EventArgs
    {
        /// <summary>
        /// Column metadata needed to interpret the text that RowReader returns.
        /// </summary>
        public SearchableColumnInfo[] SearchableColumnsInfo { get; set; }
        public IRowReader RowReader { get; set; }
    }
}
