/*
 * Data of a JsonNotParsed error, written as {"text": ...}.
 */
using Newtonsoft.Json;

namespace VELMERIX.HttpApi
{
  public class JsonParseError
  {
    [JsonProperty("text")] public string ErrorText { get; set; }
  }
}
