using System;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Which of a control's states a binding drives.
    /// </summary>
    [Flags]
    public enum BindingOptions
    {
        None = 0,
        Enabled = 1,
        Visible = 2
    }
}
