/*
 * Data of a WrongRequestParameterValue error: the parameter's name and the value that couldn't be
 * read.
 */
using Newtonsoft.Json;

namespace VELMERIX.HttpApi
{
  public class WrongRequestParameterValueErrorData
  {
    [JsonProperty("name")] public string Name { get; set; }

    [JsonProperty("value")] public string Value { get; set; }
  }
}
