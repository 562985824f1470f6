using System;

namespace VELMERIX.HttpApi
{
  public class WebSocketEventArgs : EventArgs
  {
    public WebSocketEventArgs(HttpApiWebSocket socket)
    {
      Socket = socket;
    }

    /// <summary>
    /// The socket that has just been opened.
    /// </summary>
    public HttpApiWebSocket Socket { get; }
  }
}
