/*
 * A single shared instance tracks windows as they register. While it is initialized, a registering
 * window becomes topmost if its owner is, and from then on each change of its Topmost is copied to
 * the windows it owns at that moment. The hooks on a window are removed when it closes.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace VELMERIX.Controls.Windows
{
    /// <summary>
    /// Keeps the windows owned by an always-on-top window on top as well, so that they do not
    /// fall behind their owner. Works between Initialize and Terminate.
    /// </summary>
    public sealed class WindowZOrderManager
    {
        /// <summary>
        /// Used to subscribe, per window instance, to changes of Window.Topmost.
        /// </summary>
        private static readonly DependencyPropertyDescriptor TopmostDescriptor = DependencyPropertyDescriptor.FromProperty(Window.TopmostProperty, typeof(Window));

        private bool _isInitialized;

        private WindowZOrderManager()
        {
        }

        public static WindowZOrderManager Instance { get; } = new WindowZOrderManager();

        public void Initialize()
        {
            _isInitialized = true;
        }

        public void Terminate()
        {
            _isInitialized = false;
        }

        internal void Register(WindowEx window)
        {
            // Windows that register before Initialize or after Terminate get no hooks and are
            // never tracked later either.
            if (!_isInitialized)
                return;
            if (window.Owner != null && window.Owner.Topmost)
                window.Topmost = true;
            TopmostDescriptor.AddValueChanged(window, OnTopmostChanged);
            window.Closed += OnWindowClosed;
        }

        private void OnTopmostChanged(object sender, EventArgs e)
        {
            var window = (Window)sender;
            // Hooks stay in place after Terminate, so the flag is checked again on each change.
            if (!_isInitialized)
                return;
            // Only directly owned windows are set here. Each of them that is itself registered
            // passes a real change on to its own owned windows in turn.
            foreach (Window owned in window.OwnedWindows)
                owned.Topmost = window.Topmost;
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            var window = (Window)sender;
            // Removing both hooks on close means the descriptor no longer holds this manager's
            // handler for the closed window.
            window.Closed -= OnWindowClosed;
            TopmostDescriptor.RemoveValueChanged(window, OnTopmostChanged);
        }
    }
}
