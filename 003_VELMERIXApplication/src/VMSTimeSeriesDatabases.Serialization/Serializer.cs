using Newtonsoft.Json;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// The JSON form of requests, replies, query trees and client configurations.
    /// </summary>
    public static class Serializer
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static T Deserialize<T>(string json, JsonSerializerSettings settings)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}
