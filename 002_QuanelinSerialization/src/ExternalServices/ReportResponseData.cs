/*
 * Reads a report response whose "Series" object maps each series name to a list of time and
 * integer value points; JSON without Series leaves SeriesCollection null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Quanelin.Serialization.ExternalServices
{
    public class ReportResponseData
    {
        [JsonProperty("Series")]
        public Dictionary<string, List<ReportSeriesValue>> SeriesCollection { get; set; }

        public static ReportResponseData Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<ReportResponseData>(json);
        }
    }

    public class ReportSeriesValue
    {
        public DateTime Time { get; set; }
        public Int32 Value { get; set; }
    }
}
