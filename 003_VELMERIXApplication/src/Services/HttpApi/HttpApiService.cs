/*
 * Owns the HTTP API server's settings and lifecycle. Changing any of the three settings, directly
 * or by loading persisted data, schedules RestartHttpApiServer through a deferred dispatcher
 * invoker and marks persistent data as changed. A restart stops any running server and, if the API
 * is enabled, builds a new one with every route registered. While a server runs, web socket
 * clients get connected-server notices: one list per new socket and one broadcast per newly
 * connected server. The popup-window and credentials routes share one PopupDialogManager and one
 * ServerSecretKeys across restarts.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.HttpApi.Actions;
using VELMERIX.Application.Services.HttpApi.DataContracts;
using VELMERIX.Application.Services.HttpApi.WebSocketActions;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Generic.Media;
using VELMERIX.Common;
using VELMERIX.HttpApi;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.HttpApi
{
  public class HttpApiService : PersistentDomainService, IDisposable
  {
    private bool _isHttpApiEnabled;
    /// <summary>
    /// Matches the default in HttpApiServicePersistentDataContract.
    /// </summary>
    private int _httpApiPort = 8090;
    private bool _isExternalConnectionsEnabled;
    private HttpApiServer _httpApiServer;

    private readonly DeferredDispatcherInvoker _httpApiServerUpdateInvoker;
    private readonly PopupDialogManager _popupDialogManager = new PopupDialogManager();

    public ServerSecretKeys ServerSecretKeys { get; } = new ServerSecretKeys();

    public HttpApiService()
    {
      // Restarts are scheduled with a 500 ms delay rather than run inside the setters.
      _httpApiServerUpdateInvoker = new DeferredDispatcherInvoker(TimeSpan.FromMilliseconds(500), RestartHttpApiServer);
    }

    public bool IsHttpApiEnabled
    {
      get => _isHttpApiEnabled;
      set
      {
        // Setting the current value again returns here, so no restart or save is triggered.
        if (!SetProperty(ref _isHttpApiEnabled, value, nameof(IsHttpApiEnabled)))
        {
          return;
        }

        _httpApiServerUpdateInvoker.BeginDeferredInvoke();
        OnPersistentDataChanged();
      }
    }

    public int HttpApiPort
    {
      get => _httpApiPort;
      set
      {
        if (!SetProperty(ref _httpApiPort, value, nameof(HttpApiPort)))
        {
          return;
        }

        _httpApiServerUpdateInvoker.BeginDeferredInvoke();
        OnPersistentDataChanged();
      }
    }

    public bool IsExternalConnectionsEnabled
    {
      get => _isExternalConnectionsEnabled;
      set
      {
        if (!SetProperty(ref _isExternalConnectionsEnabled, value, nameof(IsExternalConnectionsEnabled)))
        {
          return;
        }

        _httpApiServerUpdateInvoker.BeginDeferredInvoke();
        OnPersistentDataChanged();
      }
    }

    /// <summary>
    /// Only cancels a pending restart; a running server is stopped by Deactivate.
    /// </summary>
    public void Dispose()
    {
      _httpApiServerUpdateInvoker.CancelDeferredInvoke();
    }

    public override void Activate()
    {
      // Starts the server through the same deferred path as a settings change.
      _httpApiServerUpdateInvoker.BeginDeferredInvoke();
    }

    public override void Deactivate()
    {
      StopHttpApiServer();
    }

    protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
    {
      DataContractsStorage storage = new DataContractsStorage();

      // Only the Settings group carries these values; other groups get an empty storage.
      if (!groups.HasFlag(PersistentDataGroup.Settings))
      {
        return storage;
      }

      var httpApiServicePersistentData = new HttpApiServicePersistentDataContract
      {
        IsHttpApiEnabled = IsHttpApiEnabled,
        HttpApiPort = HttpApiPort,
        IsExternalConnectionsEnabled = IsExternalConnectionsEnabled
      };
      storage.Add(httpApiServicePersistentData);

      return storage;
    }

    protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
    {
      HttpApiServicePersistentDataContract persistentData = storage.Get<HttpApiServicePersistentDataContract>();
      // Nothing is applied when the contract is absent or Settings is not requested. Each
      // assignment below goes through a setter, so every changed value schedules a restart and a
      // save.
      if (persistentData == null || !groups.HasFlag(PersistentDataGroup.Settings))
      {
        return;
      }

      IsHttpApiEnabled = persistentData.IsHttpApiEnabled;
      HttpApiPort = persistentData.HttpApiPort;
      IsExternalConnectionsEnabled = persistentData.IsExternalConnectionsEnabled;
    }

    private void RestartHttpApiServer()
    {
      try
      {
        // Stopping first lets a restart also act as a disable: with the API off, the server stays
        // stopped.
        StopHttpApiServer();
        if (!_isHttpApiEnabled)
        {
          return;
        }

        _httpApiServer = new HttpApiServer(_httpApiPort, _isExternalConnectionsEnabled);
        // Routes are registered before Start. GET and POST on one path use separate action
        // objects; both popup-window actions share _popupDialogManager, and both credentials
        // actions share ServerSecretKeys.
        _httpApiServer.AddAction("/channels", HttpRequestMethod.Get, new CamerasListAction());

        _httpApiServer.AddAction("/navigate", HttpRequestMethod.Post, new NavigationAction());
        _httpApiServer.AddAction("/navigate", HttpRequestMethod.Get, new NavigationGetAction());

        _httpApiServer.AddAction("/pop_up", HttpRequestMethod.Post, new PopUpAction());
        _httpApiServer.AddAction("/pop_up", HttpRequestMethod.Get, new PopUpGetAction());

        _httpApiServer.AddAction("/pop_up_window", HttpRequestMethod.Post, new PopUpWindowAction(_popupDialogManager));
        _httpApiServer.AddAction("/pop_up_window", HttpRequestMethod.Get, new PopUpWindowGetAction(_popupDialogManager));

        _httpApiServer.AddAction("/credentials", HttpRequestMethod.Post, new ServerCredentialsAction(ServerSecretKeys));
        _httpApiServer.AddAction("/credentials", HttpRequestMethod.Get, new ServerCredentialsGetAction(ServerSecretKeys));

        // Subscribed before Start, so a socket that connects right away still gets its server
        // list.
        _httpApiServer.WebSocketConnected += OnWebSocketConnected;
        _httpApiServer.Start();

        // Subscribed only after Start succeeds; StopHttpApiServer removes it.
        CurrentDomain.ResolveService<ResourcesService>().ServerConnected += OnServerConnected;
      }
      catch (Exception ex)
      {
        // Any failure while building or starting the server is reported as a critical notification
        // instead of being thrown.
        CurrentDomain.Domain.Notify(SeverityLevel.Critical, $"Failed to start HTTP Api server on {_httpApiPort} port. Try to use a different port. (Exception: \"{ex.Message}\")");
      }
    }

    private void StopHttpApiServer()
    {
      if (_httpApiServer == null)
      {
        return;
      }

      // The resources event is unhooked before Stop, so no broadcast targets a stopping server.
      // The null check makes a second call do nothing.
      CurrentDomain.ResolveService<ResourcesService>().ServerConnected -= OnServerConnected;

      _httpApiServer.Stop();
      _httpApiServer.WebSocketConnected -= OnWebSocketConnected;
      _httpApiServer = null;
    }

    private void OnWebSocketConnected(object sender, WebSocketEventArgs args)
    {
      ResourcesService resourcesService = CurrentDomain.ResolveService<ResourcesService>();

      // Sends the new socket one server_connected event listing the user and identifier of every
      // connected server; nothing is sent when none is connected.
      ServerConnectedAction serverConnectedAction = new ServerConnectedAction();
      foreach (var server in resourcesService.Servers)
      {
        if (!server.IsConnected)
        {
          continue;
        }

        serverConnectedAction.Data.Add(new ServerCredentialsData
        {
          User = server.User,
          ServerIdentifier = server.ServerIdentifier
        });
      }

      if (!serverConnectedAction.Data.Any())
      {
        return;
      }

      string response = JsonConvert.SerializeObject(serverConnectedAction);
      args.Socket.FireRemoteEvent(response);
    }

    private void OnServerConnected(object sender, ServerConnectedEventArgs e)
    {
      var serverConnectedAction = new ServerConnectedAction
      {
        Data =
        {
          new ServerCredentialsData
          {
            User = e.Server.User,
            ServerIdentifier = e.Server.ServerIdentifier,
          }
        }
      };

      string response = JsonConvert.SerializeObject(serverConnectedAction);
      // Broadcasts a one-entry server_connected event to all sockets of the running server.
      _httpApiServer.BroadcastRemoteEvent(response);
    }
  }
}
