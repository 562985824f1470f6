/*
 * Reads a report request and its tag list from JSON with Json.NET; the nested ReportRequestData
 * keeps its constructor defaults wherever the JSON leaves fields out.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Quanelin.Serialization.ExternalServices
{
    public class AutomatedReportRequestData
    {
        public ReportRequestData ReportRequestData { get; set; }
        public List<Tag> Tags { get; set; }

        public static AutomatedReportRequestData Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<AutomatedReportRequestData>(json);
        }
    }
}
