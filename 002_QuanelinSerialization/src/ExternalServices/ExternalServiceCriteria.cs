/*
 * Maps the JSON criteria list that an external service describes into ExternalServiceCriteria
 * objects, each of which can nest further criteria in Members. Class is read through
 * GuidJsonConverter. After Json.NET fills an item, the OnDeserialized hook copies Name into Title
 * when no title came in.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quanelin.Serialization.ExternalServices
{
    public static class ExternalServiceCriteriaObjectIdentifiers
    {
        /// <summary>
        /// Class values are compared against these; ValueList is the class that
        /// ExternalServiceValueListCriteria requires.
        /// </summary>
        public static Guid Image = new Guid("B88FF875-0F5F-4C7D-9A08-096A60215DB9");
        public static Guid ValueList = new Guid("D94F3B85-B23D-4413-8CDA-7583682C32F2");
    }

    public class ExternalServiceCriteria
    {
        [JsonProperty("class"), JsonConverter(typeof(GuidJsonConverter))]
        public Guid Class { get; set; }
        [JsonProperty("members")]
        public List<ExternalServiceCriteria> Members { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("options")]
        public List<string> Options { get; set; }
        [JsonProperty("type")]
        public ExternalServiceCriteriaType Type { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }

        public static List<ExternalServiceCriteria> DeserializeCriterias(string json)
        {
            var criterias = JsonConvert.DeserializeObject<List<ExternalServiceCriteria>>(json);
            return criterias;
        }

        public override string ToString()
        {
            // Members print through their own ToString, so nested criteria show recursively; Title
            // is left out.
            return String.Format("Name {0}, Options {1}, Type {2}, Class {3}, Members {{ {4} }}",
                Name, Options == null ? "null" : String.Join(", ", Options), Type, Class,
                Members == null ? "null" : String.Join(", ", Members));
        }

        [OnDeserialized]
        void OnDeserializedMethod(StreamingContext context)
        {
            if (String.IsNullOrEmpty(Title)) Title = Name;
        }
    }
}
