namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// A command that can be told to raise CanExecuteChanged.
    /// </summary>
    public interface IRaiseCanExecuteChanged
    {
        void RaiseCanExecuteChanged();

        bool CanRaiseCanExecuteChanged { get; }
    }
}
