namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Gives the rows of searchable text, each as a column reader.
    /// </summary>
    public interface IRowReader
    {
        int Count { get; }

        IColumnReader ReadRow(int row);
    }
}
