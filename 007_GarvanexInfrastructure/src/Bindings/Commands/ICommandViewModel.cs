using System;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// A view model whose state is recomputed by UpdateState and announced by StateChanged.
    /// </summary>
    public interface ICommandViewModel
    {
        void UpdateState();

        event EventHandler StateChanged;
    }
}
