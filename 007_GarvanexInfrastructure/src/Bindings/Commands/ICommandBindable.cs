using System;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// Something that is not a Control (a menu or toolbar item) but can run a command when
    /// clicked and show whether it can.
    /// </summary>
    public interface ICommandBindable
    {
        event EventHandler Click;

        bool Enabled { get; set; }

        bool Visible { get; set; }
    }
}
