using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Ralsavel.Diagnostics;

namespace VELMERIX.HttpApi
{
  /// <summary>
  /// A small HTTP server over HttpListener. Each request goes to the action registered for its
  /// method and path; a websocket request on any path opens a socket that gets the events sent
  /// through BroadcastRemoteEvent. Requests are answered on pool threads, several at a time.
  /// </summary>
  public class HttpApiServer
  {
    private readonly HttpListener _listener = new HttpListener();
    private readonly Dictionary<Tuple<string, HttpRequestMethod>, IHttpApiAction> _actions = new Dictionary<Tuple<string, HttpRequestMethod>, IHttpApiAction>();
    private readonly List<HttpApiWebSocket> _webSockets = new List<HttpApiWebSocket>();

    /// <summary>
    /// Raised on a request thread once a websocket is open, before it gets any broadcast.
    /// </summary>
    public event EventHandler<WebSocketEventArgs> WebSocketConnected;

    /// <summary>
    /// Without external connections the server answers on the loopback name only; with them, on
    /// every address of the machine (which Windows allows only with a URL reservation).
    /// </summary>
    public HttpApiServer(int port, bool isExternalConnectionsEnabled)
    {
      string host = isExternalConnectionsEnabled ? "+" : "localhost";
      _listener.Prefixes.Add($"http://{host}:{port}/");
    }

    /// <summary>
    /// path is the request's path, such as "/channels" (compared without case). A later action for
    /// the same path and method replaces the earlier one.
    /// </summary>
    public void AddAction(string path, HttpRequestMethod method, IHttpApiAction action)
    {
      _actions[Tuple.Create(path.ToLowerInvariant(), method)] = action;
    }

    /// <summary>
    /// Throws when the port can't be taken (in use, or not allowed).
    /// </summary>
    public void Start()
    {
      _listener.Start();
      Task.Run(ListenAsync);
    }

    /// <summary>
    /// Closes the open websockets and the listener; requests still being answered are dropped.
    /// </summary>
    public void Stop()
    {
      HttpApiWebSocket[] webSockets;
      lock (_webSockets)
      {
        webSockets = _webSockets.ToArray();
        _webSockets.Clear();
      }

      foreach (HttpApiWebSocket webSocket in webSockets)
      {
        webSocket.Abort();
      }

      // Stopped before it is closed, so that ListenAsync sees IsListening false and does not wait
      // on the closed listener again (a listener may still report IsListening after Close alone).
      // A second Stop only closes again.
      if (_listener.IsListening)
      {
        _listener.Stop();
      }

      _listener.Close();
    }

    /// <summary>
    /// Sends the text to every open websocket.
    /// </summary>
    public void BroadcastRemoteEvent(string message)
    {
      HttpApiWebSocket[] webSockets;
      lock (_webSockets)
      {
        webSockets = _webSockets.ToArray();
      }

      foreach (HttpApiWebSocket webSocket in webSockets)
      {
        webSocket.FireRemoteEvent(message);
      }
    }

    private async Task ListenAsync()
    {
      while (true)
      {
        HttpListenerContext context;
        try
        {
          context = await _listener.GetContextAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
          // Stop closes the listener, which ends the wait with an exception.
          if (!_listener.IsListening)
          {
            return;
          }

          Trace.Write(ex);
          continue;
        }

        // Answered apart from the loop, so an action waiting for the UI thread holds up no other
        // request.
        _ = Task.Run(() => ProcessRequestAsync(context));
      }
    }

    private async Task ProcessRequestAsync(HttpListenerContext context)
    {
      if (context.Request.IsWebSocketRequest)
      {
        await AcceptWebSocketAsync(context).ConfigureAwait(false);
        return;
      }

      HttpListenerRequest request = context.Request;
      HttpListenerResponse response = context.Response;
      try
      {
        IHttpApiAction action = null;
        if (Enum.TryParse(request.HttpMethod, true, out HttpRequestMethod method))
        {
          action = _actions.TryGetValue(Tuple.Create(request.Url.AbsolutePath.ToLowerInvariant(), method), out IHttpApiAction found) ? found : null;
        }

        if (action == null)
        {
          response.StatusCode = (int)HttpStatusCode.NotFound;
          return;
        }

        IHttpApiResponse actionResponse = action.PerformAction(new HttpApiActionContext(), ReadRequestData(request, method));
        actionResponse.WriteResponse(response);
      }
      catch (Exception ex)
      {
        Trace.Write(ex);
        response.StatusCode = (int)HttpStatusCode.InternalServerError;
      }
      finally
      {
        response.Close();
      }
    }

    /// <summary>
    /// A GET request's data is its query string without the '?' (still escaped); a POST
    /// request's data is its body, read as UTF-8 (the encoding of JSON) whatever the request names.
    /// </summary>
    private static string ReadRequestData(HttpListenerRequest request, HttpRequestMethod method)
    {
      if (method == HttpRequestMethod.Get)
      {
        return request.Url.Query.TrimStart('?');
      }

      using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
      {
        return reader.ReadToEnd();
      }
    }

    private async Task AcceptWebSocketAsync(HttpListenerContext context)
    {
      HttpApiWebSocket webSocket;
      try
      {
        webSocket = new HttpApiWebSocket((await context.AcceptWebSocketAsync(null).ConfigureAwait(false)).WebSocket);
      }
      catch (Exception ex)
      {
        Trace.Write(ex);
        context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
        context.Response.Close();
        return;
      }

      WebSocketConnected?.Invoke(this, new WebSocketEventArgs(webSocket));
      lock (_webSockets)
      {
        _webSockets.Add(webSocket);
      }

      await webSocket.ReceiveUntilClosedAsync().ConfigureAwait(false);

      lock (_webSockets)
      {
        _webSockets.Remove(webSocket);
      }
    }
  }
}
