/*
 * Builds the JSON body for an addtag action on a plate, e.g. {"plate":"AB123","tag":"Known"}; the
 * static Action field is left out of the output.
 */
using Newtonsoft.Json;

namespace Quanelin.Serialization.ExternalServices.LicensePlateRecognition
{
    public class AddPlateTagRequest
    {
        public static string Action = "addtag";

        [JsonProperty("plate")]
        public string Plate { get; set; }
        [JsonProperty("tag")]
        public string Tag { get; set; }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
