using System;
using CentralServer;
using CentralServer.Audit;

namespace QuanelinInput
{
    /// <summary>Externally Implemented event handling object.</summary>
    /// <remarks>This object is presented to the Control Client and implemented by
    /// an external calling application.  It is used to pass back event information
    /// from the keyboard and joystick processing.</remarks>
    public interface IEventHandler
    {
        /// <summary>Used to track PTZ control movement.</summary>
        void OnAxisChanged(Double fPan, Double fTilt, Double fZoom);

        /// <summary>Used to Track the Jog Dial.</summary>
        void OnJogDialChanged(JogDialDirection Direction);

        /// <summary>Used to track the shuttle changes.</summary>
        void OnShuttleChanged(Double fPrevious, Double fCurrent);

        /// <summary>Used to track operator keypad or easy pan buttons.</summary>
        void OnButtonStateChanged(int nButton, ButtonState StatePrevious, ButtonState StateCurrent);

        /// <summary>Alert messages on status of command.</summary>
        void OnMessage(CentralServer.Severity nResult, string sMessage);
    }
}
