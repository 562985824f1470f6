using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace VELMERIX.HttpApi
{
  /// <summary>
  /// The JSON answer of an action: {"response": ..., "errors": [...]}. It is sent with status 200
  /// even when errors are listed, since an action may partly succeed (errors for some channels
  /// while others resolved).
  /// </summary>
  public class HttpApiJsonResponse : IHttpApiResponse
  {
    [JsonProperty("response")] public object Response { get; set; }

    [JsonProperty("errors")] public List<HttpApiResponseError> Errors { get; } = new List<HttpApiResponseError>();

    public void WriteResponse(HttpListenerResponse response)
    {
      byte[] content = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));

      response.StatusCode = (int)HttpStatusCode.OK;
      response.ContentType = "application/json; charset=utf-8";
      response.ContentLength64 = content.Length;
      response.OutputStream.Write(content, 0, content.Length);
    }
  }
}
