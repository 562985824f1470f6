namespace VELMERIX.Application.Services.Windows
{
    /// <summary>
    /// A message the window service's windows pass each other (IChildWindow.SendMessage): the
    /// lock dialog sends FullScreen and NormalMode to the main frame.
    /// </summary>
    public class WindowServiceMessage
    {
        public WindowServiceMessage(WindowServiceMessageType type, object data)
        {
            Type = type;
            Data = data;
        }

        public WindowServiceMessageType Type { get; }

        public object Data { get; }
    }
}
