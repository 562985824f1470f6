/*
 * BindingList with Move, AddRange and Reset, plus an InternalListChanged event that is raised for
 * each change even while ListChanged is switched off. When events are on, OnListChanged forwards
 * each change to it. When they are off, the item overrides raise it themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Garvanex.Infrastructure.Bindings
{
    public class UiBindingList<T> : BindingList<T>, IMovableList
    {
        public UiBindingList()
        {
        }

        public UiBindingList(IList<T> list) : base(list)
        {
        }

        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        public void Move(int sourceIndex, int destinationIndex)
        {
            using (Helpers.SuspendListChangedEvents(this))
            {
                // Both indexes are checked against the current Count, so destinationIndex cannot
                // equal Count to mean append.
                if (sourceIndex < 0 || sourceIndex >= Count)
                {
                    throw new ArgumentException("index");
                }

                if (destinationIndex < 0 || destinationIndex >= Count)
                {
                    throw new ArgumentException("index1");
                }

                if (sourceIndex == destinationIndex)
                {
                    return;
                }

                var item = this[sourceIndex];

                using (Helpers.SuspendListChangedEvents(this, false))
                {
                    // The insert index applies to the list after removal: Move(2, 0) on [a, b, c]
                    // removes c to give [a, b], then inserts at 0 to give [c, a, b].
                    RemoveAt(sourceIndex);
                    Insert(destinationIndex, item);
                }

                // One ItemMoved with both indexes (new index first) replaces the delete and add.
                // Move(0, 2) on [a, b, c] gives [b, c, a].
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, destinationIndex, sourceIndex));
            }
        }

        /// <summary>
        /// Adds one item at a time. If the suspension turns RaiseListChangedEvents off, InsertItem
        /// still raises InternalListChanged for each item.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            using (Helpers.SuspendListChangedEvents(this))
            {
                foreach (var item in items)
                {
                    Add(item);
                }
            }
        }

        public void Reset(IEnumerable<T> items)
        {
            using (Helpers.SuspendListChangedEvents(this))
            {
                Clear();
                AddRange(items);
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            // The base raises ListChanged only when events are on, and OnListChanged then forwards
            // it. When they are off, the internal event is raised here, so it sees the change
            // either way.
            if (!RaiseListChangedEvents)
            {
                OnInternalListChanged(
                    new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();

            if (!RaiseListChangedEvents)
            {
                // A Reset carries index -1, as BindingList's own reset does.
                OnInternalListChanged(
                    new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);

            if (!RaiseListChangedEvents)
            {
                OnInternalListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            }
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);

            if (!RaiseListChangedEvents)
            {
                OnInternalListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }

        /// <summary>
        /// Every normal notification, including the ItemMoved from Move, also goes to
        /// InternalListChanged.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);

            OnInternalListChanged(e);
        }

        public event EventHandler<ListChangedEventArgs> InternalListChanged;

        protected virtual void OnInternalListChanged(ListChangedEventArgs e)
        {
            InternalListChanged?.Invoke(this, e);
        }
    }
}
