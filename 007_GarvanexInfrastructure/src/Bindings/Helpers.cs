using System;
using System.ComponentModel;

namespace Garvanex.Infrastructure.Bindings
{
    public static class Helpers
    {
        /// <summary>
        /// Turns the list's ListChanged events off until disposed, then back on if they were on.
        /// With reset, a change made meanwhile that the list did not report itself is then
        /// reported as one Reset; a suspension inside another leaves that to the outer one.
        /// </summary>
        public static IDisposable SuspendListChangedEvents<T>(UiBindingList<T> list, bool reset = true)
        {
            return new ListChangedEventsSuspension<T>(list, reset);
        }

        private sealed class ListChangedEventsSuspension<T> : IDisposable
        {
            private readonly UiBindingList<T> _list;
            private readonly bool _raiseListChangedEvents;
            private readonly bool _reset;
            private bool _changed;
            private bool _reported;
            private bool _disposed;

            public ListChangedEventsSuspension(UiBindingList<T> list, bool reset)
            {
                _list = list;
                _reset = reset;
                _raiseListChangedEvents = list.RaiseListChangedEvents;
                list.RaiseListChangedEvents = false;
                list.InternalListChanged += List_InternalListChanged;
                list.ListChanged += List_ListChanged;
            }

            public void Dispose()
            {
                if (_disposed)
                {
                    return;
                }

                _disposed = true;
                _list.InternalListChanged -= List_InternalListChanged;
                _list.ListChanged -= List_ListChanged;

                if (!_raiseListChangedEvents)
                {
                    return;
                }

                _list.RaiseListChangedEvents = true;

                if (_reset && _changed && !_reported)
                {
                    _list.ResetBindings();
                }
            }

            private void List_InternalListChanged(object sender, ListChangedEventArgs e)
            {
                _changed = true;
            }

            private void List_ListChanged(object sender, ListChangedEventArgs e)
            {
                _reported = true;
            }
        }
    }
}
