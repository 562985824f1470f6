using System;

namespace VELMERIX.Application.Services.Windows
{
    /// <summary>
    /// WindowService.ExclusivityModeChanged: Value tells whether the application is now in
    /// exclusivity mode.
    /// </summary>
    public class ExclusivityModeArgs : EventArgs
    {
        public ExclusivityModeArgs(bool value)
        {
            Value = value;
        }

        public bool Value { get; }
    }
}
