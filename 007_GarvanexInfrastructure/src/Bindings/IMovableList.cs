namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// A list whose items can be moved to another index.
    /// </summary>
    public interface IMovableList
    {
        void Move(int sourceIndex, int destinationIndex);
    }
}
