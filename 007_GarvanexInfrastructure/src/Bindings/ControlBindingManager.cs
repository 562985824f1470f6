/*
 * Keeps one ControlBindings per control, created the first time the indexer asks for it and
 * removed and disposed when the control is disposed. A control that is already disposing gets a
 * new ControlBindings that is not cached and has no Disposed handler here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings
{
    public class ControlBindingManager
    {
        private readonly Dictionary<Control, ControlBindings> _bindingManagers = new Dictionary<Control, ControlBindings>();

        public ControlBindings this[Control owner]
        {
            get
            {
                if (_bindingManagers.TryGetValue(owner, out var result))
                    return result;
                if (owner.Disposing)
                {
                    return new ControlBindings(owner);
                }

                result = new ControlBindings(owner);
                result.Control.Disposed += Control_Disposed;
                _bindingManagers.Add(owner, result);
                return result;
            }
        }

        private void Control_Disposed(object sender, EventArgs e)
        {
            var control = (Control) sender;
            // The handler is detached first, so this manager no longer reacts to the control
            // before its entry is removed and disposed.
            control.Disposed -= Control_Disposed;
            if (!_bindingManagers.TryGetValue(control, out var manager))
            {
                return;
            }

            _bindingManagers.Remove(control);
            manager.Dispose();
        }
    }
}
