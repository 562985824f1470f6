using System;
using System.Windows;

namespace VELMERIX.Application.Services.Windows
{
    /// <summary>
    /// Follows which frame the user worked in last, so that a resource popped up from the keyboard
    /// opens there; before any frame is activated, and after the active one closes, it is the main
    /// frame.
    /// </summary>
    public class FrameController
    {
        private readonly WindowService _windowService;
        private Frame _activeFrame;

        public FrameController(WindowService windowService)
        {
            _windowService = windowService;
        }

        public Frame ActiveOrDefaultFrame => _activeFrame ?? _windowService.MainFrame;

        public void Register(Frame frame)
        {
            frame.Activated += OnFrameActivated;
            frame.Closed += OnFrameClosed;
        }

        private void OnFrameActivated(object sender, EventArgs e)
        {
            _activeFrame = (Frame)sender;
        }

        private void OnFrameClosed(object sender, EventArgs e)
        {
            var frame = (Frame)sender;
            frame.Activated -= OnFrameActivated;
            frame.Closed -= OnFrameClosed;

            if (_activeFrame == frame)
            {
                _activeFrame = null;
            }
        }
    }
}
