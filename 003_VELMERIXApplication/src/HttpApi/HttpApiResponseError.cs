using Newtonsoft.Json;

namespace VELMERIX.HttpApi
{
  /// <summary>
  /// One entry of a response's errors: {"code": n, "data": {...}}. The data's shape depends on the
  /// code.
  /// </summary>
  public class HttpApiResponseError
  {
    [JsonProperty("code")] public HttpApiErrorCode ErrorCode { get; set; }

    [JsonProperty("data")] public object ErrorData { get; set; }
  }
}
