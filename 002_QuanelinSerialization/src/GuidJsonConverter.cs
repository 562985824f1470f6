/*
 * Reads and writes Guid values as JSON strings for properties that name this converter, such as
 * ExternalServiceCriteria.Class.
 */
using Newtonsoft.Json;
using System;

namespace Quanelin.Serialization
{
    public class GuidJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsAssignableFrom(typeof(Guid));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, 
            JsonSerializer serializer)
        {
            string identifier = reader.Value as string;
            if (identifier == null)
            {
                return null;
            }
            // An empty string reads as Guid.Empty, a non-string token as null, and a malformed
            // string throws FormatException from the Guid constructor.
            return string.IsNullOrEmpty(identifier) ? Guid.Empty : new Guid((string)reader.Value);
        }

        public override void WriteJson(JsonWriter writer, object value,
            JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }
    }
}
