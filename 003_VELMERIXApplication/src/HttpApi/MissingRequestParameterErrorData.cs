/*
 * Data of a MissingRequestParameter error: {"name": ...}, naming the absent parameter.
 */
using Newtonsoft.Json;

namespace VELMERIX.HttpApi
{
  public class MissingRequestParameterErrorData
  {
    [JsonProperty("name")] public string Name { get; set; }
  }
}
