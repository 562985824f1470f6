/*
 * Turns a JSON object back into the concrete query node it names. The whole object is loaded first
 * so that its "Type" value can pick GroupNode, TextNode or LongNode, and then the serializer fills
 * that fresh instance from the same object. Because Node carries this converter, a GroupNode's
 * nested operands are read through here too.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// Reads a Node as the class its "Type" names. Writing is left to the default contract.
    /// </summary>
    public class NodeJsonConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return typeof(Node).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var json = JObject.Load(reader);
            // A missing or unknown Type ends in InvalidDataException rather than a partly read
            // node.
            var type = (string)json["Type"];
            Node node;
            switch (type)
            {
                case GroupNode.NodeType:
                    node = new GroupNode();
                    break;
                case TextNode.NodeType:
                    node = new TextNode();
                    break;
                case LongNode.NodeType:
                    node = new LongNode();
                    break;
                default:
                    throw new InvalidDataException($"Unknown query node type '{type}'");
            }

            using (var nodeReader = json.CreateReader())
            {
                // Populate reads from the loaded copy, because the original reader is already past
                // this object.
                serializer.Populate(nodeReader, node);
            }

            return node;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
