/*
 * Describes a report request for an external service: filter criteria plus a grouping, written as
 * indented JSON by ToString. The constructors set Version to 1 and create an empty grouping and
 * empty lists, so these are never null on a fresh request and callers can add criteria at once.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Quanelin.Serialization.ExternalServices
{
    public class ReportRequestData
    {
        public ReportRequestData()
        {
            Version = 1;
            Grouping = new ReportRequestGrouping();
            Filters = new List<ReportRequestCriterion>();
        }

        public int Version { get; set; }

        public ReportRequestGrouping Grouping { get; set; }
        public List<ReportRequestCriterion> Filters { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }

    public class ReportRequestGrouping
    {
        public ReportRequestGrouping()
        {
            Groups = new List<ReportRequestCriterion>();
        }

        public string GroupBy { get; set; }
        public List<ReportRequestCriterion> Groups { get; set; }
    }

    public class ReportRequestCriterion
    {
        public string Name { get; set; }

        /// <summary>
        /// From, To and Values are left out of the JSON when null, so a criterion with Name "Age"
        /// and From 18 writes {"Name":"Age","From":18}.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object From { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object To { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Values { get; set; }
    }
}
