/*
 * Event data for a close in progress: whether it was accepted, plus a Cancel flag that handlers
 * may set.
 */
using System;

namespace Garvanex.Infrastructure.Bindings
{
    public class ClosingEventArgs : EventArgs
    {
        public ClosingEventArgs(bool isAccepted)
        {
            IsAccepted = isAccepted;
        }

        public bool Cancel { get; set; }

        public bool IsAccepted { get; private set; }
    }
}
