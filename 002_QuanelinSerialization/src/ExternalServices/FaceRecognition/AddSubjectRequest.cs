/*
 * Builds the JSON body for an addtag action, e.g. {"name":"x","tag":"t","id":"e"}; the static
 * Action field is not written, because Json.NET serializes only instance members.
 */
using Newtonsoft.Json;

namespace Quanelin.Serialization.ExternalServices.FaceRecognition
{
    public class AddSubjectRequest
    {
        public static string Action = "addtag";

        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("tag")]
        public string TagIdentifier { get; set; }
        [JsonProperty("id")]
        public string EventIdentifier { get; set; }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
