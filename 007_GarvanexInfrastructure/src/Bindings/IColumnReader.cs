namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Reads the searchable text of one row, column by column.
    /// </summary>
    public interface IColumnReader
    {
        int Count { get; }

        string ReadSearchableText(int column);
    }
}
