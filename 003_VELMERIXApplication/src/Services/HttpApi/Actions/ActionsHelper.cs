/*
 * Resolves channel references from requests against the ResourcesService server list and tidies
 * playback time bounds. Lookups add UnknownServerId or UnknownChannelId errors to the response and
 * return null, so callers test for null rather than catch.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.HttpApi;
using Ralsavel.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  public static class ActionsHelper
  {
    public static Channel CheckServerAndChannelIds(Guid serverId, int channelId, HttpApiJsonResponse jsonResponse)
    {
      // Takes the first connected server with a matching identifier, or the first connected server
      // at all when serverId is Guid.Empty. Only that server's channels are then searched, and
      // disconnected servers never match.
      Server server = CurrentDomain.ResolveService<ResourcesService>().Servers.FirstOrDefault(s => s.IsConnected &&
        (serverId == Guid.Empty || s.ServerIdentifier == serverId));
      if (server == null)
      {
        var errorData = new UnknownServerIdErrorData { ServerIdentifier = serverId };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.UnknownServerId, ErrorData = errorData });
        return null;
      }

      Channel channel = server.Channels.FirstOrDefault(c => c.Identifier == channelId);
      if (channel == null)
      {
        // The error reports the requested serverId, which may be Empty.
        var errorData = new UnknownChannelErrorData { ServerIdentifier = serverId, ChannelId = channelId };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.UnknownChannelId, ErrorData = errorData });
        return null;
      }

      return channel;
    }

    public static Channel CheckChannelData(ChannelData channelData, HttpApiJsonResponse jsonResponse)
    {
      return CheckServerAndChannelIds(channelData.ServerId, channelData.Id, jsonResponse);
    }

    public static List<Channel> CheckChannelDataCollection(IEnumerable<ChannelData> channelDataCollection, HttpApiJsonResponse jsonResponse)
    {
      // Each unresolved entry adds its own error and is dropped; resolved channels keep their
      // input order.
      return channelDataCollection.Select(channelData => CheckChannelData(channelData, jsonResponse)).Where(channel => channel != null).ToList();
    }

    /// <summary>
    /// Checks run in order: reversed bounds clear both, then a start after time or an end before
    /// time clears that bound alone. For time 9:30, start 8:00 and end 9:00, the end is cleared and
    /// the start kept.
    /// </summary>
    public static void ValidatePlaybackTime(DateTime time, ref DateTime? startTime, ref DateTime? endTime)
    {
      if (startTime != null && endTime != null && startTime > endTime)
      {
        Trace.Write("Incorrect boundaries");
        startTime = endTime = null;
      }
      if (startTime != null && startTime > time)
      {
        Trace.Write("Incorrect start boundary");
        startTime = null;
      }
      if (endTime != null && endTime < time)
      {
        Trace.Write("Incorrect end boundary");
        endTime = null;
      }
    }
  }
}
