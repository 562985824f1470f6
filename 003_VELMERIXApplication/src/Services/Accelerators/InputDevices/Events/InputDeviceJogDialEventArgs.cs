namespace VELMERIX.Application.Services.Accelerators.InputDevices.Events
{
    /// <summary>
    /// Events what is fire if one of InputDevices jog dial is changed.
    /// </summary>
    public class InputDeviceJogDialEventArgs : System.EventArgs
    {
        /// <summary>
        /// Direction of jog dial
        /// </summary>
        public IJogDialInput JogDialInput;

        /// <param name="input">Direction of jog dial</param>
        public InputDeviceJogDialEventArgs(IJogDialInput input)
        {
            // Stored as given; a null input is not rejected here.
            JogDialInput = input;
        }
    }
}
