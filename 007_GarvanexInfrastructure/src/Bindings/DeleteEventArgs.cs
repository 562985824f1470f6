/*
 * Event data carrying the list of items a delete applies to, stored by reference.
 */
using System;
using System.Collections;

namespace Garvanex.Infrastructure.Bindings
{
    public class DeleteEventArgs : EventArgs
    {
        public DeleteEventArgs(IList items)
        {
            Items = items;
        }

        public IList Items { get; private set; }
    }
}
