/*
 * Collects numpad digit presses typed outside text inputs into a number, then shows the resource
 * for that number once typing pauses. Each digit is appended to _text and schedules a deferred
 * call through the dispatcher invoker. When that call fires, the accumulated text goes to
 * ResourcePopupManager. Any other key press clears the text and cancels the pending call. Dispose
 * unsubscribes from the shared key provider and cancels any pending call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Windows.ResourceQuickAccess
{
    public class NumpadResourceQuickAccess : IDisposable
    {
        /// <summary>
        /// Read once per process from the registry, with a default of 1300 ms if no value is set.
        /// </summary>
        private static readonly int ActivationDelayMilliseconds = CurrentDomain.Registry.ReadInteger($"NumpadResourceQuickAccess::ActivationDelay", 1300);
        private readonly DeferredDispatcherInvoker _dispatcherInvoker;
        private bool _disposed;
        private string _text;


        public NumpadResourceQuickAccess()
        {
            KeyDownEventProvider.Instance.KeyDown += OnKeyDown;
            _dispatcherInvoker = new DeferredDispatcherInvoker(TimeSpan.FromMilliseconds(ActivationDelayMilliseconds), OnPopupResource) { ExtendTimeout = true };
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            
            KeyDownEventProvider.Instance.KeyDown -= OnKeyDown;
            Cancel();
            
            _disposed = true;
        }

        private bool IsTextInputFocused()
        {
            var focusedElement = Keyboard.FocusedElement;
            return focusedElement is TextBox || focusedElement is RichTextBox || focusedElement is PasswordBox;
        }
        
        /// <summary>
        /// Returns the digit as text, or null to cancel the sequence. This happens when a text box,
        /// rich text box or password box has focus, when the key is outside NumPad0–NumPad9, or
        /// when any modifier is held.
        /// </summary>
        private string ProcessKeyDown(Key key)
        {
            if (IsTextInputFocused())
                return null;

            if (key < Key.NumPad0 || key > Key.NumPad9)
                return null;
            
            if (Keyboard.Modifiers != ModifierKeys.None)
                return null;

            // The numpad keys are consecutive enum values, so NumPad7 minus NumPad0 gives "7".
            return  ((int)key - (int)Key.NumPad0).ToString();
        }
        
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            var text = ProcessKeyDown(e.OriginalArgs.Key);
            if(string.IsNullOrEmpty(text))
            {
                Cancel();
                return;
            }
            
            // _text starts null, and null plus "1" is "1". Pressing NumPad1 then NumPad2 gives
            // "12".
            _text += text;
            
            _dispatcherInvoker.BeginDeferredInvoke();
        }
        
        private void OnPopupResource()
        {
            // The sequence is passed on as text, and _text is reset so the next digits start a new
            // number.
            ResourcePopupManager.Instance.PopupResource(_text);
            _text = string.Empty;
        }

        private void Cancel()
        {
            _text = string.Empty;
            _dispatcherInvoker.CancelDeferredInvoke();
        }
    }
}
