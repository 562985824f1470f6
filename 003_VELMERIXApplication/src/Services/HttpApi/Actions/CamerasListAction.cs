/*
 * Serves the channel list. Each request reads every channel of every server in ResourcesService
 * and returns them as a "channels" array inside an HttpApiJsonResponse; the request data is
 * ignored.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.HttpApi;
using Newtonsoft.Json;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  public class CameraChannel
  {
    [JsonProperty("serverId")]
    [JsonConverter(typeof(GuidJsonConverter))]
    public Guid ServerIdentifier { get; set; }

    [JsonProperty("id")] public int ChannelId { get; set; }

    [JsonProperty("title")] public string Title { get; set; }
    
    [JsonProperty("guid")]
    [JsonConverter(typeof(GuidJsonConverter))]
    public Guid ChannelGuid { get; set; }
  }

  public class CamerasListResponse
  {
    [JsonProperty("channels")] public CameraChannel[] Channels { get; set; }
  }

  public class CamerasListAction : IHttpApiAction
  {
    private readonly ResourcesService _resourcesService;

    public CamerasListAction()
    {
      _resourcesService = CurrentDomain.ResolveService<ResourcesService>();
    }

    public IHttpApiResponse PerformAction(HttpApiActionContext context, string data)
    {
      var channelsList = new List<CameraChannel>();

      // Invoke runs the walk on the domain dispatcher and waits for it, so the list is complete
      // before the response is built. Disconnected servers are included here, unlike in the
      // ActionsHelper lookups.
      CurrentDomain.Dispatcher.Invoke(() =>
      {
        foreach (Server server in _resourcesService.Servers)
        {
          foreach (Channel channel in server.Channels)
          {
            // serverId comes from the channel's own ServerIdentifier, and both Guid members are
            // written through GuidJsonConverter.
            channelsList.Add(new CameraChannel
            {
              ServerIdentifier = channel.ServerIdentifier,
              ChannelId = channel.Identifier,
              Title = channel.Title,
              ChannelGuid = channel.GuidIdentifier
            });
          }
        }
      });

      var camerasListResponse = new CamerasListResponse
      {
        Channels = channelsList.ToArray()
      };

      var response = new HttpApiJsonResponse
      {
        Response = camerasListResponse
      };

      return response;
    }
  }
}
