/*
 * Turns off a BindingList's change notifications for the life of a using block, then puts them
 * back. The constructor saves the list's current RaiseListChangedEvents flag before clearing it.
 * Dispose turns events back on only if they were on before, then calls ResetBindings when a reset
 * was requested.
 */
using System;
using System.ComponentModel;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Recommended pattern is
    /// 
    /// using (new BindingListRefresher(someExistingBindingList))
    /// {
    ///     FillList(someExistingBindingList) // or do something to change list
    /// }
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BindingListRefresher<T> : IDisposable
    {
        private readonly BindingList<T> _bindingList;
        private readonly bool _raiseListChangedEvents;
        private readonly bool _reset;

        public BindingListRefresher(BindingList<T> bindingList, bool reset = true)
        {
            _bindingList = bindingList;
            // Saving the prior flag makes nesting work: an inner refresher sees false, so its
            // Dispose leaves events off for the outer one.
            _raiseListChangedEvents = _bindingList.RaiseListChangedEvents;
            _bindingList.RaiseListChangedEvents = false;
            _reset = reset;
        }

        public void Dispose()
        {
            if (_raiseListChangedEvents)
            {
                _bindingList.RaiseListChangedEvents = true;
            }

            if (_reset)
            {
                // When events were already off before construction, the nested case, no reset is
                // raised here; the outer refresher raises it.
                if (_bindingList.RaiseListChangedEvents)
                {
                    _bindingList.ResetBindings();
                }
            }
        }
    }
}
