/*
 * Event data telling whether a close was accepted, fixed at construction.
 */
using System;

namespace Garvanex.Infrastructure.Bindings
{
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(bool isAccepted)
        {
            IsAccepted = isAccepted;
        }

        public bool IsAccepted { get; private set; }
    }
}
