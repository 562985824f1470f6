/*
 * Pairs an image string with an accuracy number and writes them as JSON: new
 * ImageCriteriaValue("abc", 80) gives {"image":"abc","accuracy":80}.
 */
using Newtonsoft.Json;

namespace Quanelin.Serialization.ExternalServices
{
    public class ImageCriteriaValue
    {
        public ImageCriteriaValue(string image, int accuracy)
        {
            Image = image;
            Accuracy = accuracy;
        }

        [JsonProperty("image")]
        public string Image { get; set; }
        [JsonProperty("accuracy")]
        public int Accuracy { get; set; }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
