/*
 * Keeps a two-way map between servers and random GUID-string keys, so a key given to a client can
 * later be turned back into its Server. A key is created on the first GetKey and lasts until the
 * server raises Removed, which drops both entries.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.HttpApi
{
  public class ServerSecretKeys
  {
    private readonly Dictionary<string, Server> _servers = new Dictionary<string, Server>();
    private readonly Dictionary<Server, string> _keys = new Dictionary<Server, string>();

    public string GetKey(Server server)
    {
      string key = _keys.TryGetOrNull(server);
      if (string.IsNullOrEmpty(key))
      {
        key = Guid.NewGuid().ToString();
        _keys[server] = key;
        _servers[key] = server;
        // Subscribed once per created key; OnServerRemoved unsubscribes.
        server.Removed += OnServerRemoved;
      }

      return key;
    }

    public Server GetServer(string key)
    {
      // An unknown or removed key gives null.
      return _servers.TryGetOrNull(key);
    }

    private void OnServerRemoved(object sender, EventArgs e)
    {
      Server server = (Server)sender;
      server.Removed -= OnServerRemoved;

      string key = _keys.TryGetAndRemove(server, null);
      if (!string.IsNullOrEmpty(key))
      {
        _servers.Remove(key);
      }
    }
  }
}
