using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ralsavel.Diagnostics;

namespace VELMERIX.HttpApi
{
  /// <summary>
  /// One open websocket of the server. The server only sends on it: what the client sends is read
  /// and dropped until it closes the socket.
  /// </summary>
  public class HttpApiWebSocket
  {
    private readonly WebSocket _webSocket;

    // A websocket takes one send at a time, so the events are sent one after another.
    private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

    internal HttpApiWebSocket(WebSocket webSocket)
    {
      _webSocket = webSocket;
    }

    /// <summary>
    /// Sends the text as one text message. Returns at once; a failed send is traced and the socket
    /// stays in the server's list until its receive loop ends.
    /// </summary>
    public void FireRemoteEvent(string message)
    {
      SendAsync(message);
    }

    internal async Task ReceiveUntilClosedAsync()
    {
      byte[] buffer = new byte[1024];
      try
      {
        while (_webSocket.State == WebSocketState.Open)
        {
          WebSocketReceiveResult result = await _webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
          if (result.MessageType == WebSocketMessageType.Close)
          {
            await _webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).ConfigureAwait(false);
          }
        }
      }
      catch (Exception ex)
      {
        // The connection went away (or the server stopped) without a close message.
        Trace.Write(ex.Message);
      }
    }

    internal void Abort()
    {
      _webSocket.Abort();
    }

    private async void SendAsync(string message)
    {
      byte[] content = Encoding.UTF8.GetBytes(message);
      await _sendLock.WaitAsync().ConfigureAwait(false);
      try
      {
        await _webSocket.SendAsync(new ArraySegment<byte>(content), WebSocketMessageType.Text, true, CancellationToken.None).ConfigureAwait(false);
      }
      catch (Exception ex)
      {
        Trace.Write(ex.Message);
      }
      finally
      {
        _sendLock.Release();
      }
    }
  }
}
