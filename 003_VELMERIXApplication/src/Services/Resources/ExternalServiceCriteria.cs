/*
 * Describes one criterion for filtering an external service's io attributes, mapped to and from
 * JSON by property name. Its Members list holds further criteria of the same type, so criteria can
 * nest into a tree.
 */
using System;
using System.Collections.Generic;
using CentralServer;
using VELMERIX.Application.Helpers;
using VELMERIX.Common.Extensions;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.Resources
{
    /// <summary>
    /// Criteria used to filter io attributes for an external service.
    /// </summary>
    public class ExternalServiceCriteria
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("options")]
        public List<string> Options { get; set; } 

        [JsonProperty("type")]
        public ExternalServiceCriteriaType Type { get; set; }

        /// <summary>
        /// Read and written through GuidJsonConverter instead of the default Guid handling.
        /// ExternalServiceCriteriaObjectIdentifiers reserves the Image and ValueList values for
        /// this field.
        /// </summary>
        [JsonProperty("class")]
        [JsonConverter(typeof(GuidJsonConverter))]
        public Guid Class { get; set; }

        [JsonProperty("members")]
        public List<ExternalServiceCriteria> Members { get; set; }

        /// <see cref="object.ToString"/>
        public override string ToString()
        {
            // Nested members are printed through their own ToString. The doubled braces emit
            // literal braces around the member list.
            return String.Format(
                "Name {0}, Options {1}, Type {2}, Class {3}, Members {{ {4} }}",
                Name, Options.ElementsToString(", "), Type, Class, Members.ElementsToString(", "));
        }
    }
}
