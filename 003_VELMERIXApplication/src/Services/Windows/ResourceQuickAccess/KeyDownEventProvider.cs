/*
 * Forwards every unhandled key press from any WPF window to subscribers as one process-wide event.
 * The private constructor registers a class handler on Window, and the static Instance makes it
 * run once. Each press is re-raised wrapped in the local KeyEventArgs, which carries the sender
 * and the original WPF arguments.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace VELMERIX.Application.Services.Windows.ResourceQuickAccess
{
    internal class KeyDownEventProvider
    {
        public event EventHandler<KeyEventArgs> KeyDown;

        public static KeyDownEventProvider Instance { get; } = new KeyDownEventProvider();
        
        private KeyDownEventProvider()
        {
            // This overload leaves handledEventsToo false, so a key press that a control has
            // already marked handled is not forwarded.
            EventManager.RegisterClassHandler(typeof(Window), Keyboard.KeyDownEvent, new KeyEventHandler(OnKeyDown));
        }
        
        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            KeyDown?.Invoke(this, new KeyEventArgs { OriginalSource = sender, OriginalArgs = e });
        }
    }
    
    public class KeyEventArgs : EventArgs
    {
        public object OriginalSource { get; set; }
        
        public System.Windows.Input.KeyEventArgs OriginalArgs { get; set; }
    }
}
